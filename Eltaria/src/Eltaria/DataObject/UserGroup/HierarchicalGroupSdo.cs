/*
 * Describes one node of a group hierarchy as a selector item, linked upward by ParentId and placed
 * by Order and Level. Its UserGroupFormat override lets consumers tell it apart from the extended
 * variant, which overrides it again.
 */
using System;

namespace Eltaria.DataObject.UserGroup
{
    public class HierarchicalGroupSdo : UserGroupSelectorItemSdo
    {
        public HierarchicalGroupSdo() { }

        public override UserGroupFormatSdo UserGroupFormat
        {
            get
            {
                return UserGroupFormatSdo.HierarchicalGroupSdo;
            }
        }

        public Guid Id { get; set; }

        public string Name{ get; set; }

        public Guid ParentId { get; set; }

        public bool IsTerminal { get; set; }

        public int Order { get; set; }

        public int Level { get; set; }

        public string Key { get; set; }
    }
}
