/*
 * Opens the general edit detail screen so an admin can review a post, passing null publication
 * infos and true as the last argument. It then maps the EditPostResult the screen closes with to
 * an AdminContentActionResult of admin state and post id.
 */
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.AdminDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Edit;
using Eltaria.Mobile.Core.ViewModels.Edit.Results;
using System;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Ugc.BasePost;

namespace Eltaria.Mobile.Core.ViewModels.AdminDetailViewModels.AdminDetailViewers
{
  internal class AdminV2DetailViewer : AdminDetailViewer
  {
    public override async Task<AdminContentActionResult> ShowDetail(
      AdminDetailNavigation navigationParameters,
      Action<bool> isBusyNotifier,
      bool commentsRequested)
    {
      // Differs from the quick-poll viewer only in the target view model and in the extra null and
      // true arguments passed to Create.
      EditPostResult editPostResult = await NavigationService.Instance.Navigate<EditDetailViewModel, EditDetailViewModel.PostNavigation, EditPostResult>(EditDetailViewModel.PostNavigation.Create(navigationParameters.Post, (PostDetailViewers.PublicationInfos) null, commentsRequested, true), (IMvxBundle) null, new CancellationToken());
      return editPostResult != null ? new AdminContentActionResult(editPostResult.AdminState, editPostResult.PostId) : (AdminContentActionResult) null;
    }
  }
}
