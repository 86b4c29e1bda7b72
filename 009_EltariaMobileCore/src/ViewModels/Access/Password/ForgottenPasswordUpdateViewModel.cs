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

namespace Eltaria.Mobile.Core.ViewModels.Access.Password;

/// <summary>
/// Screen opened from a password reset link: the user types the new password twice, and it is sent
/// with the link's key. Once it is saved, the sign-in screen opens.
/// </summary>
public class ForgottenPasswordUpdateViewModel : BaseViewModel<ForgottenPasswordUpdateViewModel.Navigation>
{
    private string _key;
    private string _newPassword;
    private string _confirmNewPassword;

    public string NewPassword
    {
        get => _newPassword;
        set => SetProperty(ref _newPassword, value);
    }

    public string ConfirmNewPassword
    {
        get => _confirmNewPassword;
        set => SetProperty(ref _confirmNewPassword, value);
    }

    public string TxtTitle => EmbeddedResources.Access.TxtUpdatePwdTitle;

    public string TxtDescription => EmbeddedResources.Access.TxtUpdatePwdDescription;

    public string TxtPassword1Placeholder => EmbeddedResources.Access.TxtUpdatePwdPassword1Placeholder;

    public string TxtPassword2Placeholder => EmbeddedResources.Access.TxtUpdatePwdPassword2Placeholder;

    public string TxtUpdateButton => EmbeddedResources.Access.TxtUpdatePwdButton;

    public IMvxAsyncCommand UpdatePasswordCommand => new MvxAsyncCommand(DoUpdatePassword);

    protected override void PrepareImpl(Navigation parameter)
    {
        _key = parameter?.Key;
    }

    private async Task DoUpdatePassword()
    {
        if (IsBusy)
        {
            return;
        }

        if (string.IsNullOrEmpty(NewPassword) || NewPassword != ConfirmNewPassword)
        {
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessWrongPassword);
            return;
        }

        try
        {
            IsBusy = true;

            var updated = await UserService.Instance.UpdateForgottenPasswordAsync(new ForgottenPasswordRequest
            {
                Key = _key,
                Password = NewPassword,
                PasswordConfirm = ConfirmNewPassword
            });

            if (!updated)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessWrongPassword);
                return;
            }

            await NavigationService.Instance.Navigate<AccessHomeViewModel>();
        }
        catch (Exception e)
        {
            ManageViewModelException(e);
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessWrongPassword);
        }
        finally
        {
            IsBusy = false;
        }
    }

    public class Navigation
    {
        public Navigation(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
