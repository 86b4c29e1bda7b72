/*
 * Validates an email typed here or carried over from sign-in, and asks the user service to send a
 * reset link to it. The command ignores taps while a request is in flight, and it cleans and
 * checks the address before calling the server. It then either shows a success toast and closes
 * the screen, or shows a toast saying the user is unknown.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.Messages;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Access.Password;

/// <summary>
/// Screen where the user enters an email to receive a password reset link. It opens with the login
/// typed on the sign-in screen.
/// </summary>
public class RequestPasswordResetViewModel : BaseViewModel<RequestPasswordResetViewModel.Navigation>
{
    private string _email;

    public string Email
    {
        get => _email;
        set => SetProperty(ref _email, value);
    }

    public string TxtTitle => EmbeddedResources.Access.TxtRequestPwdTitle;

    public string TxtDescription => EmbeddedResources.Access.TxtRequestPwdDescriptionLabel;

    public string TxtEmailPlaceholder => EmbeddedResources.Access.TxtRequestPwdEmailPlaceholder;

    public string TxtRequestButton => EmbeddedResources.Access.TxtRequestPwdButton;

    public IMvxAsyncCommand RequestResetCommand => new MvxAsyncCommand(DoRequestReset);

    protected override void PrepareImpl(Navigation parameter)
    {
        // A null parameter leaves the field empty.
        Email = parameter?.Login;
    }

    private async Task DoRequestReset()
    {
        // IsBusy is set only around the server call, so a second tap during that call is dropped
        // instead of sending a second request.
        if (IsBusy)
        {
            return;
        }

        // Spaces are stripped and written back to the bound property, so the field shows the
        // address exactly as it will be sent.
        Email = Email.RemoveSpaces();

        // A badly formed address stops here with a toast and no server call.
        if (!Email.IsEmail())
        {
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InvInvalidEmailLegacy);
            return;
        }

        try
        {
            IsBusy = true;

            var response = await UserService.Instance.RequestResetPasswordAsync(Email);

            // A null response and an unsuccessful one are treated alike, as an unknown user.
            if (response?.Success != true)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CorePasswordResetUserUnknown);
                return;
            }

            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, CoreMessageCode.CorePasswordResetRequestSent);
            // The screen closes only after the success toast has been queued.
            await NavigationService.Instance.Close(this);
        }
        catch (Exception e)
        {
            ManageViewModelException(e);
            // An exception gives the user the same toast as a refused request, after the shared
            // exception handling.
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CorePasswordResetUserUnknown);
        }
        finally
        {
            IsBusy = false;
        }
    }

    public class Navigation
    {
        public Navigation(string login)
        {
            Login = login;
        }

        public string Login { get; }
    }
}
