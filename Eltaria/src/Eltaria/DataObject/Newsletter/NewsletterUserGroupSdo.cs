/*
 * Describes a user group: its id, name, integer Left and Right values, and its top group id.
 */
using System;

namespace Eltaria.DataObject.Newsletter
{
    public class NewsletterUserGroupSdo
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public int Left { get; set; }

        public int Right { get; set; }

        public Guid TopGrpId { get; set; }
    }
}
