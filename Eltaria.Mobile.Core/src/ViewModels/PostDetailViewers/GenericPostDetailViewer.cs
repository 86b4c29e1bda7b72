/*
 * Default viewer that opens either the post edit screen or the PostDetailV2 screen and turns their
 * result into a MyContentPostResult. A missing CategoryId becomes Guid.Empty. Any exception is
 * logged and replaced by a neutral result for the post, or by null when there is no post.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.Services.Exceptions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Edit;
using Eltaria.Mobile.Core.ViewModels.Edit.Results;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewers;


// Generic
internal class GenericPostDetailViewer : PostDetailViewer
{
    public override async Task<MyContentPostResult> ShowDetail(PostDetailNavigation navigationParameters, Action<bool> isBusyNotifier,
        bool editable, CancellationToken ct, bool fromMyContents = false)
    {
        try
        {
            var categoryId = Guid.Empty;
            if (navigationParameters != null && navigationParameters.CategoryId != null)
            {
                categoryId = navigationParameters.CategoryId.Value;
            }

            // The edit path runs even when navigationParameters is null, passing a null post and
            // publication infos to the edit screen.
            if (editable)
            {
                var editDetail = await NavigationService.Instance.Navigate<EditDetailViewModel,
                    EditDetailViewModel.PostNavigation, EditPostResult>(
                    EditDetailViewModel.PostNavigation.Create(
                        navigationParameters?.PostMoblock?.Post,
                        navigationParameters?.PublishInfos, false, false));


                // The edit screen closing without a result maps to null; otherwise its post id and
                // action are passed through.
                if (editDetail != null)
                {
                    return new MyContentPostResult(editDetail.PostId, editDetail.Action);
                }

                return null;
            }

            if (navigationParameters == null)
            {
                return null;
            }

           // Opens the detail screen with no channel and an empty second id, forwarding gallery,
           // bookmark, My Contents, comments and mandatory flags.
           var result = await NavigationService.Instance.Navigate<PostDetailV2ViewModel, PostDetailV2ViewModel.PostNavigation, MyContentPostResult>(
                PostDetailV2ViewModel.PostNavigation.Create(
                    navigationParameters.PostMoblock, categoryId,
                    null, Guid.Empty, navigationParameters.ShowGalleryOnStart,
                    navigationParameters.BookmarkInfos,fromMyContents:fromMyContents,
                    navigationParameters.ShowCommentsOnStart, navigationParameters.IsMandatory));

           // A detail screen closed without a result is reported as no change for this post.
           if (result == null)
           {
               return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id, MyContentPostActionResult.None);
           }

           return result;
        }
        catch (Exception ex)
        {
            // Failures never propagate: after logging, the caller gets a neutral result, or null
            // when the post is unknown.
            AppLogger.Instance.TrackException(ex);

            if (navigationParameters == null || navigationParameters.PostMoblock?.Post == null)
            {
                return null;
            }

            return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id, MyContentPostActionResult.None);
        }
    }
}
