using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class SocialNetworkNameSdoExtensions
    {
        public static bool IsConnected(this SocialNetworkNameSdo socialNetwork)
        {
            // With no connection status loaded yet, every network reports as not connected rather
            // than throwing.
            if (EltariaApp.Instance.UserSocialConnectionsStatus == null) return false;
            // Each network reads its own flag from the stored status; a new enum member needs its
            // own case here.
            switch (socialNetwork)
            {
                case SocialNetworkNameSdo.Twitter:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsTwitterConnected;
                case SocialNetworkNameSdo.Facebook:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsFacebookConnected;
                case SocialNetworkNameSdo.LinkedIn:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsLinkedInConnected;
                case SocialNetworkNameSdo.Yammer:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsYammerConnected;
                case SocialNetworkNameSdo.Google:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsGoogleConnected;
                case SocialNetworkNameSdo.Instagram:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsInstagramConnected;
                case SocialNetworkNameSdo.VKontakte:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsVKontakteConnected;
                case SocialNetworkNameSdo.Viadeo:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsViadeoConnected;
                case SocialNetworkNameSdo.Xing:
                    return EltariaApp.Instance.UserSocialConnectionsStatus.IsXingConnected;
                // Any network without a case, Site included, always counts as not connected.
                default:
                    return false;
            }
        }
    }
}
