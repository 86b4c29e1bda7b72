/*
 * Decides whether two members-directory filter values select the same filter.
 */
using Eltaria.DataObject.User.MembersDirectory;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class MembersFilterValueSdoExtensions
    {
        public static bool IsSameAs(this MembersFilterValueSdo source, MembersFilterValueSdo target)
        {
            if (source.Type != target.Type)
            {
                return false;
            }

            // When both values carry a subtype, the subtypes alone decide and Value is ignored. A
            // subtype on only one side means the values differ. With neither, object.Equals
            // compares Value, so two nulls match.
            if (source.SubType.HasValue && target.SubType.HasValue)
            {
                return source.SubType.Value == target.SubType.Value;
            }
            else if (source.SubType.HasValue != target.SubType.HasValue)
            {
                return false;
            }

            return object.Equals(source.Value, target.Value);
        }
    }
}
