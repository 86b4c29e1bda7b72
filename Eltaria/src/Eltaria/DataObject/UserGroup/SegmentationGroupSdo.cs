/*
 * Pairs a group identifier with its display name and has no behavior.
 */
using System;

namespace Eltaria.DataObject.UserGroup
{
    public class SegmentationGroupSdo
    {
        public Guid GroupId { get; set; }

        public string GroupName { get; set; }
    }
}
