/*
 * Holds the two password fields of the reset screen and runs the update command. The command first
 * checks the fields locally, then sends them with the key received at navigation through the user
 * service. The key is set once in PrepareImpl and read only when the request is built. If the
 * password is saved, the access home screen opens; if it is refused, an error toast is shown.
 * IsBusy covers the whole server call.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Access.Password
{
    /// <summary>
    /// Opened by a password reset link: the user types the new password twice, and it is saved
    /// with the link's key. Once saved, the sign-in screen opens.
    /// </summary>
    public class ForgottenPasswordUpdateViewModel : BaseViewModel<ForgottenPasswordUpdateViewModel.Navigation>
    {
        /// <summary>
        /// Reset key taken from the navigation parameter; it stays null when the screen opens
        /// without one, and is then sent as it is.
        /// </summary>
        private string _key;

        public string TxtTitle => EmbeddedResources.Access.TxtUpdatePwdTitle;
        public string TxtDescription => EmbeddedResources.Access.TxtUpdatePwdDescription;
        public string TxtPasswordPlaceholder => EmbeddedResources.Access.TxtUpdatePwdPassword1Placeholder;
        public string TxtPasswordConfirmPlaceholder => EmbeddedResources.Access.TxtUpdatePwdPassword2Placeholder;
        public string TxtUpdateButton => EmbeddedResources.Access.TxtUpdatePwdButton;

        private string _password;
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        private string _passwordConfirm;
        public string PasswordConfirm
        {
            get => _passwordConfirm;
            set => SetProperty(ref _passwordConfirm, value);
        }

        /// <summary>
        /// Each read of this property builds a new command around DoUpdatePassword.
        /// </summary>
        public IMvxAsyncCommand UpdatePasswordCommand => new MvxAsyncCommand(DoUpdatePassword);

        protected override void PrepareImpl(Navigation parameter)
        {
            _key = parameter?.Key;
        }

        /// <summary>
        /// An empty password or two different ones are refused before any call.
        /// </summary>
        private async Task DoUpdatePassword()
        {
            // Catches an empty first field and any mismatch, e.g. "abc" and "abd", or a filled
            // first field with an empty confirmation. The confirmation is not checked for
            // emptiness on its own because it must equal the first field.
            if (string.IsNullOrEmpty(Password) || Password != PasswordConfirm)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessPasswordNoMatch);
                return;
            }

            try
            {
                // Set before the call so the view can show progress and block input while the
                // server works.
                IsBusy = true;
                var isUpdated = await UserService.Instance.UpdateForgottenPasswordAsync(new ForgottenPasswordRequest
                {
                    Key = _key,
                    Password = Password,
                    PasswordConfirm = PasswordConfirm
                });

                // A false answer means the server refused the new password, so the user stays on
                // this screen to try again.
                if (isUpdated)
                {
                    await NavigationService.Instance.Navigate<AccessHomeViewModel>();
                }
                else
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessInvalidPassword);
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the shared handler instead of the toast used for a refusal.
                ManageViewModelException(ex);
            }
            finally
            {
                // Reset in finally so the screen is released after success, refusal and exception
                // alike.
                IsBusy = false;
            }
        }

        public class Navigation
        {
            public Navigation(string key)
            {
                Key = key;
            }

            public string Key { get; set; }
        }
    }
}
