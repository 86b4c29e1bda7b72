/*
 * Two sort values are the same when both the field and the direction match.
 */
using Eltaria.DataObject.User.MembersDirectory;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class MembersSortValueSdoExtensions
    {
        public static bool IsSameAs(this MembersSortValueSdo source, MembersSortValueSdo target)
        {
            return source.Field == target.Field && source.Descending == target.Descending;
        }
    }
}
