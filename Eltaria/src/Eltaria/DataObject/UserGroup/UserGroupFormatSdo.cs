/*
 * Output formats for user group data, from UserGroupForSelectorSdo 0 to BadgeListWithProgressData
 * 3.
 */
using Eltaria.DataObject.Common.Attributes;

namespace Eltaria.DataObject.UserGroup
{
    public enum UserGroupFormatSdo
    {
        UserGroupForSelectorSdo,
        HierarchicalGroupSdo,
        HierarchicalGroupExtendedSdo,
        BadgeListWithProgressData
    }
}
