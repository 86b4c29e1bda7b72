/*
 * Newsletter summary for lists: its Guid, current state and name.
 */
using System;

namespace Eltaria.DataObject.Newsletter
{    
    public class NewsletterListItemSdo
    {
        public Guid Id { get; set; }
        public NewsletterStateSdo State { get; set; }
        public string Name { get; set; }
    }
}
