/*
 * Default share labels drawn from embedded resources, used as they are for most networks and
 * overridden per network by subclasses. Only the repost label uses an argument, appending the
 * display name after a space; the other methods ignore their arguments.
 */
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Core.Services.Share;

using Share = Eltaria.Mobile.EmbeddedResources.Share;

public class ShareSocialNetworkInformationServiceBase
{
    public virtual string GetRepostLabel(string socialAccountDisplayName, SocialNetworkNameSdo sourceNetwork)
    {
        return $"{Share.ShareRepostLabel} {socialAccountDisplayName}";
    }

    public virtual string GetPostAsYourOwnLabel(SocialNetworkNameSdo sourceNetwork, EltariaPostSdo post)
    {
        return Share.SharePostAsYourOwnLabel;
    }

    public virtual string GetCustomizeYourContentLabel(SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn)
    {
        return Share.SocialShareCustomizeLabel;
    }

    public virtual string GetShareButtonLabel(SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn)
    {
        return Share.ShareNextStepsShareNow;
    }
}
