/*
 * Implements a chat room action sheet. It receives the room's id, muted, can-leave and pinned
 * state as a navigation parameter and copies them into bindable properties in Initialize. Its
 * actions for leave, mute, pin, show detail and cancel each build a Result and close the view with
 * it. Mute and pin flip their flag and close first, then call ChatService. On failure they show an
 * error toast and flip the flag back. If the view is destroyed while the close has not completed,
 * the pending close is finished with the last Result or cancelled.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.SignalR.Gateways;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Helpers;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Signal.Services.Chat;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
	public class ChatRoomActionsViewModel : BaseViewModel<ChatRoomActionsViewModel.Navigation, ChatRoomActionsViewModel.Result>
	{
		/// <summary>
		/// Holds the Result of the last action. DoViewDestroy reads it to complete a close that was
		/// not finished through navigation.
		/// </summary>
		private ChatRoomActionsViewModel.Result _result;

		public ChatRoomActionsViewModel.Navigation Nav { get; set; }

		/// <summary>
		/// The bottom navigation is made visible whenever this view appears.
		/// </summary>
		public override void ViewAppeared()
		{
			this.IsBottomNavigationVisible(true);
		}

		protected override void PrepareImpl(Navigation parameter)
		{
			Nav = parameter;
		}

		public override Task Initialize()
		{
			// Nav must already be set by PrepareImpl, because InitializeLogic reads it without a
			// null check.
			return InitializeLogic();
		}

		public override void ViewDestroy(bool viewFinishing = true)
		{
			// The pending close is completed before base teardown runs.
			DoViewDestroy(viewFinishing);
			base.ViewDestroy(viewFinishing);
		}

		private Guid _roomId;
		public Guid RoomId
		{
			get => _roomId;
			set => SetProperty(ref _roomId, value);
		}

		private bool _isMuted;
		public bool IsMuted
		{
			get => _isMuted;
			set => SetProperty(ref _isMuted, value);
		}

		private bool _canLeaveRoom;
		public bool CanLeaveRoom
		{
			get => _canLeaveRoom;
			set => SetProperty(ref _canLeaveRoom, value);
		}

		private bool _isPinnedRoom;
		public bool IsPinnedRoom
		{
			get => _isPinnedRoom;
			set => SetProperty(ref _isPinnedRoom, value);
		}

		/// <summary>
		/// Chooses the label from the current pinned state: the unpin text when pinned, the pin
		/// text otherwise.
		/// </summary>
		public string PinRoomString => IsPinnedRoom ? ChatStrings.TxtUnpinRoom : ChatStrings.TxtPinRoom;

		public IMvxAsyncCommand LeaveRoomCommand
		{
			// Each read of a command property creates a new MvxAsyncCommand.
			get => new MvxAsyncCommand(LeaveRoom);
		}


		public IMvxAsyncCommand MuteRoomCommand
		{
			get => new MvxAsyncCommand(MuteRoom);
		}

		public IMvxAsyncCommand PinRoomCommand
		{
			get => new MvxAsyncCommand(DoPinRoom);
		}

		public IMvxAsyncCommand ShowRoomDetailCommand
		{
			get => new MvxAsyncCommand(DoShowRoomDetail);
		}

		public IMvxAsyncCommand CancelCommand
		{
			get => new MvxAsyncCommand(DoCancel);
		}

		private Task InitializeLogic()
		{
			IsMuted = Nav.IsMuted;
			RoomId = Nav.RoomId;
			CanLeaveRoom = Nav.CanLeaveRoom;
			IsPinnedRoom = Nav.IsPinnedRoom;
			return Task.CompletedTask;
		}

		private void DoViewDestroy(bool viewFinishing = true)
		{
			// Acts only when the view is finishing and the close task exists and has not yet
			// completed.
			if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
			{
				if (_result != null)
				{
					// The current IsMuted is copied into the stored Result before the awaiting
					// caller receives it. With no stored Result the caller gets a cancellation
					// instead.
					_result.IsMuted = IsMuted;
					CloseCompletionSource?.SetResult(_result);
				}
				else
				{
					CloseCompletionSource?.TrySetCanceled();
				}
			}
		}

		private async Task LeaveRoom()
		{
			try
			{
				// A confirmation dialog is shown first. The room is left only when its result
				// Value is true.
				if ((await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(
					new GenericConfirmRemoveViewModel.Navigation(ChatStrings.TxtLeaveRoomDialogLabel, ChatStrings.TxtLeaveRoomDialogYesBtn, ChatStrings.TxtLeaveRoomDialogNoBtn, true, true), default
					)).Value)
				{
					await Task.Run(() => ChatService.Instance.LeaveRoom(RoomId));
					// The leave result sets HasUserLeft and also ShouldPinRoom. If any step
					// throws, the exception is only logged and the sheet stays open.
					_result = new Result() { HasUserLeft = true, IsMuted = IsMuted, ShouldPinRoom = true };
					await NavigationService.Instance.Close(this, _result, default);
				}
			}
			catch (Exception ex)
			{
				AppLogger.Instance.TrackException(ex);
			}
		}

		private async Task MuteRoom()
		{
			try
			{
				// The toggled value is sent in the Result and the sheet closes before the server
				// call, so the caller sees the new state at once.
				IsMuted = !IsMuted;
				_result = new Result() { HasUserLeft = false, IsMuted = IsMuted, ShouldPinRoom = false };
				await NavigationService.Instance.Close(this, _result, default);
				if ((await Task.Run(() => ChatService.Instance.MuteRoom(RoomId))).Success)
				{
					if (IsMuted)
						ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Success, ChatStrings.TxtChatMuteRoomEnabledSuccess);
					else
						ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Success, ChatStrings.TxtChatMuteRoomDisabledSuccess);
					return;
				}
				if (IsMuted)
					ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, ChatStrings.TxtChatMuteRoomEnabledFailed);
				else
					ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, ChatStrings.TxtChatMuteRoomDisabledFailed);
				// After the failure toast, the local flag is restored. The Result already passed
				// to Close still holds the toggled value.
				IsMuted = !IsMuted;
			}
			catch (Exception ex)
			{
				ManageViewModelException(ex);
				ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, ChatStrings.TxtChatMuteRoomDisabledFailed);
			}
		}

		private async Task DoPinRoom()
		{
			// Pinning follows the same close-first order as muting, with ShouldPinRoom set so the
			// caller reacts.
			IsPinnedRoom = !IsPinnedRoom;
			_result = new Result() { HasUserLeft = false, IsMuted = IsMuted, ShouldPinRoom = true };
			await NavigationService.Instance.Close(this, _result, default);
			bool success;

			// Pinning passes 0 and unpinning passes -1 as the last argument to PinAndOrderRooms.
			if (IsPinnedRoom)
				success = await Task.Run(() => ChatService.Instance.PinAndOrderRooms(CancellationToken, RoomId, 0));
			else
				success = await Task.Run(() => ChatService.Instance.PinAndOrderRooms(CancellationToken, RoomId, -1));

			if (success)
			{
				if (IsPinnedRoom)
					ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, ChatStrings.TxtChatPinSuccess);
				else
					ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, ChatStrings.TxtChatUnpinSuccess);
			}
			else
			{
				if (IsPinnedRoom)
					ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, ChatStrings.TxtChatPinFailed);
				else
					ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, ChatStrings.TxtChatUnpinFailed);
				IsPinnedRoom = !IsPinnedRoom;
			}
		}

		private async Task DoShowRoomDetail()
		{
			// Only ShouldShowRoomDetail and IsMuted are set here, so HasUserLeft and ShouldPinRoom
			// stay false.
			_result = new Result() { ShouldShowRoomDetail = true, IsMuted = IsMuted };
			await NavigationService.Instance.Close(this, _result, default);
		}

		private async Task DoCancel()
		{
			// Cancel closes with a null result and leaves _result unchanged.
			await NavigationService.Instance.Close(this, null, default);
		}

		/// <summary>
		/// Input state supplied by the opener and copied into properties in InitializeLogic.
		/// </summary>
		public class Navigation
		{
			public Guid RoomId { get; set; }
			public bool IsMuted { get; set; }
			public bool CanLeaveRoom { get; set; }
			public bool IsPinnedRoom { get; set; }
		}

		/// <summary>
		/// Flags the opener reads after the sheet closes to decide what to update.
		/// </summary>
		public class Result
		{
			public bool HasUserLeft { get; set; }
			public bool ShouldPinRoom { get; set; }
			public bool IsMuted { get; set; }
			public bool IsPinned { get; set; }
			public bool ShouldShowRoomDetail { get; set; }
		}
	}
}
