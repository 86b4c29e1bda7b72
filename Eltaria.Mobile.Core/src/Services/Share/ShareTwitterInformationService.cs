/*
 * Twitter label provider. The repost, customize and button texts switch to retweet wording only
 * when the content comes from Twitter. The post-as-your-own label becomes a repost of the parent
 * author when the parent post can be retweeted.
 */
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Core.Services.Share;

using Share = Eltaria.Mobile.EmbeddedResources.Share;

public class ShareTwitterInformationService : ShareSocialNetworkInformationServiceBase
{
    public override string GetRepostLabel(string socialAccountDisplayName, SocialNetworkNameSdo sourceNetwork)
    {
        return $"{((sourceNetwork == SocialNetworkNameSdo.twitter) ? Share.TwitterShareRepostLabel : Share.ShareRepostLabel)} {socialAccountDisplayName}";
    }

    public override string GetPostAsYourOwnLabel(SocialNetworkNameSdo sourceNetwork, EltariaPostSdo post)
    {
        // post itself must not be null. Only a missing parent post, metas or author falls back to
        // the post-as-your-own label.
        var metas = post.ParentPost?.Metas;
        var author = post.ParentPost?.Author;
        if (metas != null && author != null && metas.CanBeRetweeted)
        {
            return $"{((sourceNetwork == SocialNetworkNameSdo.twitter) ? Share.TwitterShareRepostLabel : Share.ShareRepostLabel)} {author.Name}";
        }

        return Share.TwitterSharePostAsYourOwnLabel;
    }

    public override string GetCustomizeYourContentLabel(SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn)
    {
        // Post-as-your-own always gets tweet wording. Otherwise, a Twitter source gives retweet
        // wording and any other source gives tweet wording.
        if (isPostAsYourOwn) return Share.ShareTwitterCustomizeTweet;
        return sourceNetwork == SocialNetworkNameSdo.twitter
            ? Share.ShareTwitterCustomizeRetweet
            : Share.ShareTwitterCustomizeTweet;
    }

    public override string GetShareButtonLabel(SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn)
    {
        if (isPostAsYourOwn) return Share.ShareTwitterTweetNowButton;
        return sourceNetwork == SocialNetworkNameSdo.twitter
            ? Share.ShareTwitterRetweetNowButton
            : Share.ShareTwitterTweetNowButton;
    }
}
