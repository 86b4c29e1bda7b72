/*
 * Opens the detail view of a user's content item by choosing a viewer from the item's post type. A
 * lazily created shared instance holds the type-to-viewer map built in the constructor. ShowDetail
 * looks up the viewer, works out from the item's state whether activation is offered, and passes
 * both on. Types without a viewer produce a result carrying the post id and no action.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Services.MyApps;
using Eltaria.Mobile.Core.ViewModels.MyContentsDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

namespace Eltaria.Mobile.Core.Services.MyContent;

internal class MyContentDetailService : ServiceBase
{
    private static MyContentDetailService _instance;
    private static readonly object Instancelock = new object();
    private readonly IDictionary<PostSocTypeSdo, MyContentsDetailViewer> _viewers;

    public static MyContentDetailService Instance
    {
        get
        {
            // Double-checked locking: the unlocked check skips the lock once the instance exists,
            // and the second check inside the lock stops two threads that both saw null from each
            // creating one.
            if (_instance != null) return _instance;
            lock (Instancelock)
            {
                if (_instance == null)
                {
                    _instance = new MyContentDetailService();
                }
            }
            return _instance;
        }
    }

    public MyContentDetailService()
    {
        // One viewer object is shared by the video, Picture and Reaction entries, while Link posts
        // go to a separate chooser.
        EltariaContentDetailViewer eltariaContentDetailViewer = new EltariaContentDetailViewer();

        _viewers = new Dictionary<PostSocTypeSdo, MyContentsDetailViewer>
        {
            { PostSocTypeSdo.Link, new SocialNetworkContentDetailChooser() },
            { PostSocTypeSdo.video, eltariaContentDetailViewer },
            { PostSocTypeSdo.Picture, eltariaContentDetailViewer },
            { PostSocTypeSdo.Reaction, eltariaContentDetailViewer }
        };
    }

    public async Task<MyContentPostResult> ShowDetail(CancellationToken ct, MyContentItemViewModel myContentsItem)
    {
        if (_viewers.TryGetValue(myContentsItem.Type, out MyContentsDetailViewer viewer))
        {
            // Activation is offered only for these seven states. For example, an item in state
            // Unset or RetryUnset gets true, and any state not listed gets false.
            var isActivationAvailable = myContentsItem.State == PostSocStateSdo.PublicationFailOnRetry ||
                                        myContentsItem.State == PostSocStateSdo.PublicationWaitingForFinalApproval ||
                                        myContentsItem.State == PostSocStateSdo.RetryPublicationFailOnRetry ||
                                        myContentsItem.State == PostSocStateSdo.Unset ||
                                        myContentsItem.State == PostSocStateSdo.WaitingForFinalApproval ||
                                        myContentsItem.State == PostSocStateSdo.RetryWaitingForFinalApproval ||
                                        myContentsItem.State == PostSocStateSdo.RetryUnset;
            
            return await viewer.ShowDetail(ct, myContentsItem, isActivationAvailable);
        }

        // Post types absent from the map show no viewer, and the result names the post with action
        // None.
        return new MyContentPostResult(myContentsItem.Post.Id, MyContentPostActionResult.None);
    }
}
