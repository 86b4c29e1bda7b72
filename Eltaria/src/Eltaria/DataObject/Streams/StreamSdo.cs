/*
 * Extends FilterRuleSdo with the last edit date and the last editor's id and full name.
 */
using Eltaria.DataObject.FilterRule;
using System;

namespace Eltaria.DataObject.Streams
{
    public class StreamSdo : FilterRuleSdo
    {
        public DateTime LastEditDate { get; set; }

        public Guid LastEditorId { get; set; }

        public string LastEditorFullname { get; set; }
    }
}
