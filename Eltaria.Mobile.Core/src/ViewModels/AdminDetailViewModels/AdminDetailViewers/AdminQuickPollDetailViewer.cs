/*
 * Opens the quick-poll admin detail screen for the post in the navigation parameters and waits for
 * it to close. The EditPostResult that the screen returns is turned into an
 * AdminContentActionResult that carries the admin state and the post id.
 */
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.AdminDetailViewers;
using Eltaria.Mobile.Core.ViewModels.AdminDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Edit.Results;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.AdminDetailViewModels.AdminDetailViewers
{
  internal class AdminQuickPollDetailViewer : AdminDetailViewer
  {
    public override async Task<AdminContentActionResult> ShowDetail(
      AdminDetailNavigation navigationParameters,
      Action<bool> isBusyNotifier,
      bool commentsRequested)
    {
      EditPostResult editPostResult = await NavigationService.Instance.Navigate<QuickPollAdminDetailViewModel, QuickPollAdminDetailViewModel.PostNavigation, EditPostResult>(QuickPollAdminDetailViewModel.PostNavigation.Create(navigationParameters.Post, commentsRequested), (IMvxBundle) null, new CancellationToken());
      // A null EditPostResult is passed on as a null action result, so callers must check for null
      // before reading the state.
      return editPostResult != null ? new AdminContentActionResult(editPostResult.AdminState, editPostResult.PostId) : (AdminContentActionResult) null;
    }
  }
}
