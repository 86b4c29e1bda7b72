/*
 * Describes one social network a user has connected, identified by its NetworkName string.
 * GetNetwork turns that string into a SocialNetworkNameSdo through ToEnumSafeSdo and falls back to
 * none when no value comes back. The share-queue check asks that parsed value rather than the raw
 * string.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.User.Profile
{
    public class ConnectedSocialNetworkSdo
    {
        public ConnectedSocialNetworkSdo() { }

        public string NetworkName { get; set; }

        public bool TokenIsValid { get; set; }

        public string Key { get; set; }

        public string DisplayName { get; set; }

        public string UrlSn { get; set; }

        public string UserDisplayName { get; set; }

        public string UserPictureUrl { get; set; }

        public bool IsShareAddToQueuePossibleForUserPage()
        {
            return GetNetwork().IsShareAddToQueuePossibleForUserPage();
        }

        public object GetJsObject()
        {
            // Key, DisplayName and UrlSn are left out of this anonymous object, so only these four
            // names appear in it.
            return new { NetworkName, TokenIsValid, UserPictureUrl, UserDisplayName };
        }

        public SocialNetworkNameSdo GetNetwork()
        {
            return NetworkName.ToEnumSafeSdo<SocialNetworkNameSdo>(true).GetValueOrDefault(SocialNetworkNameSdo.none);
        }
    }
}
