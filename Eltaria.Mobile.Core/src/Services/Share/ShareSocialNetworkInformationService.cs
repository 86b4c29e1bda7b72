/*
 * Facade that picks the label provider for a target social network and forwards each label request
 * to it. The map is filled once in the constructor. Twitter and Facebook get their own overrides,
 * Teams uses the shared Teams service instance, and every other listed network shares one base
 * instance with default labels. Each public method looks up the target network and passes the
 * source network and its remaining argument on.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.ParentPost;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Core.Services.Share;


class ShareSocialNetworkInformationService : ServiceBase
{
    private static readonly object Instancelock = new();
    private static ShareSocialNetworkInformationService _instance;
    /// <summary>
    /// Created once under a double-checked lock. The constructor stays public, so other instances
    /// with their own maps can still be made.
    /// </summary>
    public static ShareSocialNetworkInformationService Instance
    {
        get
        {
            if (_instance == null)
                lock (Instancelock)
                {
                    if (_instance == null)
                        _instance = new ShareSocialNetworkInformationService();
                }

            return _instance;
        }
    }

    private readonly Dictionary<SocialNetworkNameSdo, ShareSocialNetworkInformationServiceBase>
        _shareInformationServices;

    public ShareSocialNetworkInformationService()
    {
        var defaultServices = new ShareSocialNetworkInformationServiceBase();
        // A network missing from this map makes the indexer in the methods below throw
        // KeyNotFoundException rather than fall back to default labels.
        _shareInformationServices = new Dictionary<SocialNetworkNameSdo, ShareSocialNetworkInformationServiceBase>
                                    {
                                        { SocialNetworkNameSdo.twitter, new ShareTwitterInformationService() },
                                        { SocialNetworkNameSdo.facebook, new ShareFacebookInformationService() },
                                        { SocialNetworkNameSdo.instagram, defaultServices },
                                        { SocialNetworkNameSdo.Threads, defaultServices },
                                        { SocialNetworkNameSdo.Mastodon, defaultServices },
                                        { SocialNetworkNameSdo.tiktok, defaultServices },
                                        { SocialNetworkNameSdo.linkedin, defaultServices },
                                        { SocialNetworkNameSdo.EltariaShareCaseStudy, defaultServices },
                                        { SocialNetworkNameSdo.Bluesky, defaultServices },
                                        { SocialNetworkNameSdo.youtube, defaultServices },
                                        { SocialNetworkNameSdo.teams, ShareTeamsSocialNetworkInformationService.Instance }
                                    };
    }

    /// <summary>
    /// The argument order differs from the provider's: the display name moves to the front. For
    /// example, with target twitter and source twitter, the Twitter provider returns its Twitter
    /// repost text followed by a space and the display name.
    /// </summary>
    public string GetRepostLabel(SocialNetworkNameSdo targetedNetwork, SocialNetworkNameSdo sourceNetwork, string socialAccountDisplayName)
    {
        var informationService = _shareInformationServices[targetedNetwork];
        return informationService.GetRepostLabel(socialAccountDisplayName, sourceNetwork);
    }

    /// <summary>
    /// The post is handed to the provider untouched; of the providers shown, only the Twitter one
    /// reads its parent post.
    /// </summary>
    public string GetPostAsYourOwnLabel(SocialNetworkNameSdo targetedNetwork, SocialNetworkNameSdo sourceNetwork, EltariaPostSdo post)
    {
        var informationService = _shareInformationServices[targetedNetwork];
        return informationService.GetPostAsYourOwnLabel(sourceNetwork, post);
    }

    public string GetCustomizeYourContentLabel(SocialNetworkNameSdo targetedNetwork, SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn)
    {
        var informationService = _shareInformationServices[targetedNetwork];
        return informationService.GetCustomizeYourContentLabel(sourceNetwork,  isPostAsYourOwn);
    }

    public string GetShareButtonLabel(SocialNetworkNameSdo targetedNetwork, SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn)
    {
        var informationService = _shareInformationServices[targetedNetwork];
        return informationService.GetShareButtonLabel(sourceNetwork,isPostAsYourOwn);
    }
}
