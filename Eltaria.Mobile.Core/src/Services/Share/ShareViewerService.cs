/*
 * Routes a share request to the viewer registered for its condition. Network viewers (Facebook,
 * Twitter, general case, Teams) are tried first and receive the request without serialized share
 * details. The post-as-your-own viewer is tried next and also receives the share details as JSON,
 * plus an optional network viewer from the caller. The viewer objects are created once in the
 * constructor and reused for every call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.Services.Share.ShareViews;
using Eltaria.Mobile.Core.Services.Share.ShareViewers;

namespace Eltaria.Mobile.Core.Services.Share;

internal class ShareViewerService : ServiceBase
{
    private static readonly object Instancelock = new();
    private static ShareViewerService _instance;
    public static ShareViewerService Instance
    {
        get
        {
            if (_instance == null)
                lock (Instancelock)
                {
                    if (_instance == null)
                        _instance = new ShareViewerService();
                }

            return _instance;
        }
    }

    /// <summary>
    /// CreatedContent has no viewer in either map, so HandleShare called with it finishes without
    /// doing anything.
    /// </summary>
    public enum ShareCondition
    {
        Facebook = 0,
        Twitter = 1,
        GeneralCase = 2,
        CreatedContent = 3,
        PostAsYourOwn = 4,
        Teams = 5
    }

    private readonly IDictionary<ShareCondition, ShareViewer> _shareViewers;

    private readonly IDictionary<ShareCondition, NetworkShareViewer> _networkShareViewers;

    public ShareViewerService()
    {
        var facebookShareViewer = new FacebookShareViewer();
        var twitterShareViewer = new TwitterShareViewer();
        var generalCaseViewer = new GeneralCaseViewer();
        var teamShareViewer = new TeamShareViewer();
        var postAsYourOwnShareViewer = new PostAsYourOwnShareViewer();

        // The two maps hold separate conditions. If a condition were added to both, the network
        // viewer would win because it is checked first.
        _shareViewers = new Dictionary<ShareCondition, ShareViewer>
                        {
                            { ShareCondition.PostAsYourOwn, postAsYourOwnShareViewer }
                        };

        _networkShareViewers = new Dictionary<ShareCondition, NetworkShareViewer>
                               {
                                   { ShareCondition.Facebook, facebookShareViewer },
                                   { ShareCondition.Twitter, twitterShareViewer },
                                   { ShareCondition.GeneralCase, generalCaseViewer },
                                   { ShareCondition.Teams, teamShareViewer }
                               };
    }

    /// <summary>
    /// Anything a viewer throws reaches the caller, since this method adds no exception handling.
    /// </summary>
    public async Task HandleShare(ShareCondition condition,EltariaPostSdo post,
                            SocialNetworkNameSdo targetNetwork,
                            MobileShareDetailSdo shareDetails,
                            string serializedPost, System.Type viewModelFromType, System.Guid? channelId,
                            NetworkShareViewer networkShare = null)
    {

        if (_networkShareViewers.TryGetValue(condition, out var networkShareViewer))
        {
            await networkShareViewer.HandleShare(post, targetNetwork, shareDetails, serializedPost, viewModelFromType, channelId);
        }
        else if (_shareViewers.TryGetValue(condition, out var shareViewer))
        {
            // The serialized details stay null when shareDetails is null, so the viewer gets null
            // in both forms.
            string serializedSharedetails = null;
            if (shareDetails != null)
            {
                serializedSharedetails = JsonConvert.SerializeObject(shareDetails);
            }
            // networkShare is only used on this path; network viewers never receive it.
            await shareViewer.HandleShare(networkShare, post, targetNetwork, shareDetails, serializedPost, serializedSharedetails, viewModelFromType, channelId);
        }
    }
}
