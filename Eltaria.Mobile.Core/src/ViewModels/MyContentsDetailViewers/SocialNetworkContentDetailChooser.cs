/*
 * Routes a content item to the per-network detail flow: social network items go to
 * UserPublishingContentDetailService with their publish detail, state and post id, while any other
 * item yields a None result for its post's Id.
 */
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.Services.MyContent;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

namespace Eltaria.Mobile.Core.ViewModels.MyContentsDetailViewers
{
    internal class SocialNetworkContentDetailChooser : MyContentsDetailViewer
    {
        /// <summary>
        /// Sealed, so subclasses cannot replace this type check and routing.
        /// </summary>
        public sealed override async Task<MyContentPostResult> ShowDetail(CancellationToken ct, MyContentItemViewModel myContentsItem, bool editable)
        {
            if (myContentsItem is SocialNetworkContentItemViewModel socialNetworkContent)
            {
                return await UserPublishingContentDetailService.Instance.ShowDetail(
                    ct,
                    socialNetworkContent.PublishDetail,
                    myContentsItem.State,
                    socialNetworkContent.PostId);
			}

            return new MyContentPostResult(myContentsItem.Post.Id, MyContentPostActionResult.None);
        }
    }
}
