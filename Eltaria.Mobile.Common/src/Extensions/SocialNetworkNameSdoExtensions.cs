/*
 * Reports whether the signed-in user has a given social network connected, by reading per-network
 * flags from the connection status held on the shared EltariaApp instance. It also turns an
 * optional network value into its display name for screens.
 */
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class SocialNetworkNameSdoExtensions
    {
        /// <summary>
        /// Each call reads the app-wide status afresh, so the answer follows whatever status object
        /// is current at that moment.
        /// </summary>
        public static bool IsConnected(this SocialNetworkNameSdo socialNetwork)
        {
            // Until a connection status has been loaded, every network counts as not connected
            // rather than throwing.
            if (EltariaApp.Instance.UserSocialConnectionsStatus == null) return false;
            switch (socialNetwork)
            {
                case SocialNetworkNameSdo.twitter:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsTwitterConnected;
                case SocialNetworkNameSdo.facebook:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsFacebookConnected;
                case SocialNetworkNameSdo.linkedin:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsLinkedInConnected;
                case SocialNetworkNameSdo.yammer:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsYammerConnected;
                case SocialNetworkNameSdo.google:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsGoogleConnected;
                case SocialNetworkNameSdo.instagram:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsInstagramConnected;
                case SocialNetworkNameSdo.vkontakte:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsVKontakteConnected;
                case SocialNetworkNameSdo.viadeo:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsViadeoConnected;
                case SocialNetworkNameSdo.xing:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsXingConnected;
                // Values with no matching flag, such as none or Site, count as not connected.
                default:
                    return false;
            }
        }

        /// <summary>
        /// The network's name as shown to users; empty without a network.
        /// </summary>
        public static string ToFormatedName(this SocialNetworkNameSdo? socialNetwork)
        {
            // A null display name for a present network also falls through to the empty string.
            return socialNetwork?.GetDisplayName() ?? string.Empty;
        }
    }
}
