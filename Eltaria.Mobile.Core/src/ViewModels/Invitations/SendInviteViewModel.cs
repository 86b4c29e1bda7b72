/*
 * Drives a screen that collects an email address and runs a send function supplied by whoever
 * opens it, then closes itself with a bool result. The result is false on cancel or a failed send
 * and true on success. PrepareImpl takes the delegate and FromAdmin from the Navigation parameter.
 * The email is checked locally before the delegate runs, and result toasts are sent after the
 * screen closes. If the view is destroyed while the result is still pending, the close completion
 * source is set to canceled.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using MvvmCross.Commands;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Base;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Invitations
{
    public class SendInviteViewModel : BaseViewModel<SendInviteViewModel.Navigation, NavigationResults.BoolResult>
    {
        private string _email;
        private bool _isEmailNotEmpty;
        /// <summary>
        /// This is only set in PrepareImpl. If it is null, the conditional invoke yields a null
        /// task, and awaiting that throws a NullReferenceException, which the catch in DoSendInvite
        /// handles.
        /// </summary>
        private Func<string, CancellationToken, Task<ControllerResponsePcl>> _sendInviteFunction;
        private bool _fromAdmin;

        public override void ViewAppeared()
        {
            // This shows the bottom navigation again, which InvitationsHubViewModel hides.
            this.IsBottomNavigationVisible(true);
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public class Navigation
        {
            public Navigation(
                Func<string, CancellationToken, Task<ControllerResponsePcl>> sendInviteFunction, 
                bool fromAdmin)
            {
                FromAdmin = fromAdmin;
                SendInviteFunction = sendInviteFunction;
            }

            public bool FromAdmin { get; set; }

            public Func<string, CancellationToken, Task<ControllerResponsePcl>> SendInviteFunction { get; set; }
        }

        /// <summary>
        /// FromAdmin is set through its property so bound views are notified, while the delegate
        /// goes straight to the field.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            _sendInviteFunction = parameter.SendInviteFunction;
            FromAdmin = parameter.FromAdmin;
        }

        private Task InitializeLogic()
        {
            // The flag starts false here; after that, only the Email setter updates it.
            IsEmailNotEmpty = false;
            return Task.CompletedTask;
        }

        #region Life cycle

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // The pending result is canceled before the base destroy logic runs.
            DoViewDestroy(viewFinishing);
            base.ViewDestroy(viewFinishing);
        }

        #endregion

        #region Commands

        public IMvxAsyncCommand CancelCommand =>
            new MvxAsyncCommand(DoCancel);

        public IMvxAsyncCommand SendInviteCommand =>
            new MvxAsyncCommand(DoSendInvite);

        #endregion

        #region Public properties

        public string Email
        {
            get => _email;
            set
            {
                SetProperty(ref _email, value);
                // This is recomputed on every set. A whitespace-only email counts as not empty
                // here, although DoSendInvite rejects it.
                IsEmailNotEmpty = !string.IsNullOrEmpty(Email);
            }
        }

        public bool IsEmailNotEmpty
        {
            get => _isEmailNotEmpty;
            set
            {
                _isEmailNotEmpty = value;
                // Unlike SetProperty, this raises the change notification even when the value is
                // unchanged.
                RaisePropertyChanged(() => IsEmailNotEmpty);
            }
        }

        public bool FromAdmin
        {
            get => _fromAdmin;
            set
            {
                SetProperty(ref _fromAdmin, value);
            }
        }

        #endregion

        #region Private methods

        private void DoViewDestroy(bool viewFinishing = true)
        {
            // The source is canceled only when the view is finishing and the source has not
            // already finished, so a result already set by Close is not overwritten.
            if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource?.TrySetCanceled();
            }
        }

        private Task DoCancel()
        {
            // Closing with false makes InvitationsHubViewModel skip its refresh.
            return NavigationService.Instance.Close(this, new NavigationResults.BoolResult(false));
        }

        private async Task DoSendInvite()
        {
            try
            {
                // Null, blank, or strings that fail IsEmail get an InvalidEmail error toast. The
                // screen stays open and IsLoading is left unchanged.
                if (string.IsNullOrWhiteSpace(Email) || !Email.IsEmail())
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InvalidEmail, MvxMsgToast.ToastLength.Long);
                    return;
                }

                IsLoading = true;

                // This will hide the keyboard to Android...
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    EltariaMvxMessenger.Instance.Publish(new HideSoftKeyboardMessage(this));
                }

                // The view model's CancellationToken is passed to the supplied delegate.
                var request = await _sendInviteFunction?.Invoke(Email, CancellationToken);

                // A null response or Success false closes the screen with false, then shows the
                // response message as an error toast.
                if (request?.Success != true)
                {
                    await NavigationService.Instance.Close(this, new NavigationResults.BoolResult(false));
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, request.Message, MvxMsgToast.ToastLength.Long);
                }
                else
                {
                    // The screen closes with true before the toast, which makes the hub refresh
                    // its list.
                    await NavigationService.Instance.Close(this, new NavigationResults.BoolResult(true));
                    if (request.Message.IsNotNullOrWhiteSpace())
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, request.Message, MvxMsgToast.ToastLength.Long);
                    }
                }

                IsLoading = false;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        #endregion
    }
}
