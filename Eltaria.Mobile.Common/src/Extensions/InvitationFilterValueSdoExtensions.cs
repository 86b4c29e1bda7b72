using Eltaria.DataObject.Invitation;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class InvitationFilterValueSdoExtensions
    {
        /// <summary>
        /// Type must match first. Then the subtypes decide: both unset, or both set to the same
        /// value.
        /// </summary>
        public static bool IsSameAs(this InvitationFilterValueSdo source, InvitationFilterValueSdo target)
        {
            if (source.Type != target.Type)
            {
                return false;
            }

            return source.SubType == target.SubType;
        }
    }
}
