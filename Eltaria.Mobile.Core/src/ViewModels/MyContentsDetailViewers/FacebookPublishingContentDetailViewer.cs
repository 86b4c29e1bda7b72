/*
 * Shows a Facebook publication from the user's content list: a published post opens its PostUrl in
 * the web browser and yields a None result, while any other state navigates to
 * FacebookPublishingViewModel and returns whatever result that screen closes with.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.Mobile.Core.ViewModels.UserPublishing.Details;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Core.ViewModels.MyContentsDetailViewers
{
    internal class FacebookPublishingContentDetailViewer : UserPublishingContentDetailViewer
    {
        public override async Task<MyContentPostResult> ShowDetail(CancellationToken ct, PostSocPublishDetailSdo publishDetail, PostSocStateSdo state, Guid postId)
        {
            if (state == PostSocStateSdo.published)
            {
                // A failure to open the page is logged and swallowed, so the caller still gets a
                // None result for postId.
                try
                {
                    XService.Instance.WebBrowser.ShowWebPage(publishDetail.PostUrl);
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }

                return new MyContentPostResult(postId, MyContentPostActionResult.None);
            }
			return await NavigationService.Instance.Navigate<FacebookPublishingViewModel, FacebookPublishingViewModel.Navigation, MyContentPostResult>(
                new FacebookPublishingViewModel.Navigation(true, postId));
        }
    }
}
