/*
 * Facebook label provider: replaces only the repost label with a fixed resource text, ignoring
 * both the display name and the source network.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Core.Services.Share;

using Share = Eltaria.Mobile.EmbeddedResources.Share;

public class ShareFacebookInformationService : ShareSocialNetworkInformationServiceBase
{
    public override string GetRepostLabel(string socialAccountDisplayName, SocialNetworkNameSdo sourceNetwork)
    {
        return Share.FacebookShareRepostLabel;
    }
}
