/*
 * Click totals, both total and unique, for one content entry, with its id, title and link.
 */
using System;

namespace Eltaria.DataObject.Communication
{
    public class ContentClicks
    {
        public Guid ContentId { get; set; }
        public string ContentTitle { get; set; }
        public int Clicks { get; set; }
        public int UniqueClicks { get; set; }
        public string Link { get; set; }
    }
}
