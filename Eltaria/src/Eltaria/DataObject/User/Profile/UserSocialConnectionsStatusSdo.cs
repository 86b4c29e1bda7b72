/*
 * Reports an intro text and one connected flag for each of ten social networks. Each network is a
 * separate bool rather than a SocialNetworkNameSdo list, so supporting another network needs a new
 * property.
 */
namespace Eltaria.DataObject.User.Profile
{
    public class UserSocialConnectionsStatusSdo
    {
        public string MySocialNetworksIntroText { get; set; }

        public bool IsFacebookConnected { get; set; }
        public bool IsTwitterConnected { get; set; }
        public bool IsLinkedInConnected { get; set; }
        public bool IsInstagramConnected { get; set; }
        public bool IsGoogleConnected { get; set; }
        public bool IsYammerConnected { get; set; }
        public bool IsVKontakteConnected { get; set; }
        public bool IsViadeoConnected { get; set; }
        public bool IsXingConnected { get; set; }
        public bool IsTeamsConnected { get; set; }
    }
}
