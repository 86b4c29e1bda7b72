/*
 * Shows publishing details for a post on a social network by picking a viewer from the publish
 * detail's target network. The shared instance is created lazily under a lock. Its map holds a
 * viewer for facebook only, so every other network falls through to a result with no action.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.Services.MyApps;
using Eltaria.Mobile.Core.ViewModels.MyContentsDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

namespace Eltaria.Mobile.Core.Services.MyContent;

internal class UserPublishingContentDetailService: ServiceBase
{
    private static UserPublishingContentDetailService _instance;
    private static readonly object Instancelock = new object();
    private readonly IDictionary<SocialNetworkNameSdo, UserPublishingContentDetailViewer> _viewers;

    public static UserPublishingContentDetailService Instance
    {
        get
        {
            if (_instance != null) return _instance;
            lock (Instancelock)
            {
                if (_instance == null)
                {
                    _instance = new UserPublishingContentDetailService();
                }
            }
            return _instance;
        }
    }

    public UserPublishingContentDetailService()
    {
        _viewers = new Dictionary<SocialNetworkNameSdo, UserPublishingContentDetailViewer>
        {
            { SocialNetworkNameSdo.facebook, new FacebookPublishingContentDetailViewer() }
        };
    }

    public async Task<MyContentPostResult> ShowDetail(CancellationToken ct, PostSocPublishDetailSdo publishDetail, PostSocStateSdo state, Guid postId)
    {
        // The state and post id are handed to the viewer unchanged, and the viewer's result is
        // returned as is.
        if (_viewers.TryGetValue(publishDetail.TargetNetwork, out UserPublishingContentDetailViewer viewer))
        {
            return await viewer.ShowDetail(ct, publishDetail, state, postId);
        }

        // The no-action result is labelled with the caller's postId, not with anything read from
        // publishDetail.
        return new MyContentPostResult(postId, MyContentPostActionResult.None);
    }
}
