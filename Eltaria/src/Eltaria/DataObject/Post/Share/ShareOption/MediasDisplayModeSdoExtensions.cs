/*
 * Media count limits for a display mode on a network. A carousel needs at least 2 medias, other
 * modes use the network's minimum, and the maximum always comes from the network.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Post.Share.ShareOption
{
    public static class MediasDisplayModeSdoExtensions
    {
        public static int GetMinMedias(this MediasDisplayModeSdo displayMode, SocialNetworkNameSdo targetNetworkName)
        {
            var minMediasPerPost = targetNetworkName.GetMinMediasPerPost();

            if (displayMode == MediasDisplayModeSdo.CAROUSEL)
                return 2;

            return minMediasPerPost;
        }

        public static int GetMaxMedias(this MediasDisplayModeSdo displayMode, SocialNetworkNameSdo targetNetworkName)
        {
            return targetNetworkName.GetMaxMediasPerPost();
        }
    }
}
