/*
 * Extends the hierarchical group node with a Children list of the same type, so a whole tree can
 * be built, and reports its own format value.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.UserGroup
{
    public class HierarchicalGroupExtendedSdo : HierarchicalGroupSdo
    {
        public override UserGroupFormatSdo UserGroupFormat
        {
            get
            {
                return UserGroupFormatSdo.HierarchicalGroupExtendedSdo;
            }
        }

        /// <summary>
        /// Stays null until a caller sets it, because nothing here initializes it.
        /// </summary>
        public List<HierarchicalGroupExtendedSdo> Children { get; set; }
    }
}
