using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class SocialNetworkExtensions
    {
        public static SocialNetworkNameSdo ToSocialNetworkNameSdo(this AccessProviderTypeSdo value)
        {
            // Matching is by member name, ignoring case, not by numeric value, so a provider
            // converts only if the other enum has a member spelled the same; otherwise it falls
            // back to Site.
            if (!Enum.TryParse(value.ToString(), true, out SocialNetworkNameSdo result)) return SocialNetworkNameSdo.Site;

            return result;
        }

        /// <summary>
        /// A network's name, case ignored, as its enum value; an unknown or missing name gives none.
        /// </summary>
        public static SocialNetworkNameSdo ToSocialNetworkNameSdo(this string value)
        {
            return Enum.TryParse(value, true, out SocialNetworkNameSdo result) ? result : SocialNetworkNameSdo.none;
        }

        public static AccessProviderTypeSdo ToAccessProvider(this SocialNetworkNameSdo value)
        {
            // Same name-based, case-insensitive match in reverse; a network with no same-named
            // provider becomes Eltaria.
            if (!Enum.TryParse(value.ToString(), true, out AccessProviderTypeSdo result)) return AccessProviderTypeSdo.EltariaByForm;

            return result;
        }
    }
}
