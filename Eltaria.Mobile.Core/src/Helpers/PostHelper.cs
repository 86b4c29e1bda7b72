/*
 * Archives or deletes a post after the user confirms in a dialog. Each flow asks first, returns
 * false on cancel, and otherwise returns the service's success flag. A long info toast appears
 * only when the service call succeeds.
 */
using MvvmCross;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Helpers
{
    class PostHelper
    {
		/// <summary>
		/// The return value is false both when the user cancels and when the archive call fails, so
		/// callers cannot tell these two cases apart.
		/// </summary>
		public static async Task<bool> DoArchivePost(Guid postId)
		{
			// The dialog cannot be dismissed by tapping outside it. The post is touched only after
			// the user confirms.
			var deleteConfirmationResult = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(
	   new GenericConfirmRemoveViewModel.Navigation(
		   MyContent.TxtArchiveConfirmLabel,
		   MyContent.TxtArchiveBtn,
		   MyContent.TxtCancelBtn,
		   lightDismiss: false)
	   );

			if (!deleteConfirmationResult.Value)
			{
				return false;
			}

			// The toast is sent only when the archive succeeds, so a failure produces no message
			// from this method.
			var isArchived = await UgcService.Instance.ArchiveContentAsync(postId);
			if (isArchived)
			{
				ToastMessagingService.Instance.SendToast(typeof(PostHelper), ToastMessageType.Info, MyContent.TxtArchivedConfirmationLabel, MvxMsgToast.ToastLength.Long);
			}
			return isArchived;
		}

		/// <summary>
		/// Works the same way as the archive flow: a dialog that cannot be dismissed by tapping
		/// outside it, then the service call, then a toast on success.
		/// </summary>
		public static async Task<bool> DoDeletePost(Guid postId)
		{
			var deleteConfirmationResult = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(
	   new GenericConfirmRemoveViewModel.Navigation(
		   MyContent.TxtDeleteConfirmLabel,
		   MyContent.TxtDeleteBtn,
		   MyContent.TxtCancelBtn,
		   lightDismiss: false)
	   );

			if (!deleteConfirmationResult.Value)
			{
				return false;
			}

			// When the user cancels, this line is never reached and the post stays untouched.
			var isDeleted = await UgcService.Instance.DeleteContentAsync(postId);
			if (isDeleted)
			{
				ToastMessagingService.Instance.SendToast(typeof(PostHelper), ToastMessageType.Info, MyContent.TxtDeletedConfirmationLabel, MvxMsgToast.ToastLength.Long);
			}
			return isDeleted;
		}
	}
}
