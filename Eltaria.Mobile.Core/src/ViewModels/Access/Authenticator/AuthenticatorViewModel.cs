/*
 * Takes an authenticator code and closes the screen with it. Validate trims the code and sends it
 * back with a flag that is true only when something is left; cancel sends false and no code.
 * RequestedBy keeps which screen asked, from the navigation parameter.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Access.Authenticator;

/// <summary>
/// Asks for the code of the user's authenticator app when the server wants a second factor at
/// sign-in, and hands it back to the screen that asked.
/// </summary>
public class AuthenticatorViewModel : BaseViewModel<AuthenticatorViewModel.Navigation, AuthenticatorResult>
{
    private string _code;

    public Type RequestedBy { get; private set; }

    public string Code
    {
        get => _code;
        set => SetProperty(ref _code, value);
    }

    public string TxtCodeLabel => EmbeddedResources.Access.TxtCodeAuthLabel;

    public string TxtCodePlaceholder => EmbeddedResources.Access.TxtCodePlaceholder;

    public string TxtVerifyButton => EmbeddedResources.Access.TxtVerifyCodeButton;

    /// <summary>
    /// A new command is made each time the property is read.
    /// </summary>
    public IMvxAsyncCommand ValidateCommand => new MvxAsyncCommand(DoValidate);

    /// <summary>
    /// Cancel closes with false and a null code, so the caller can tell it from a blank code.
    /// </summary>
    public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(() => NavigationService.Instance.Close(this, new AuthenticatorResult(false, null)));

    protected override void PrepareImpl(Navigation parameter)
    {
        // Without a parameter RequestedBy stays null.
        RequestedBy = parameter?.RequestedBy;
    }

    private Task DoValidate()
    {
        // A null code gives (false, null); a blank one trims to "" and gives (false, "").
        var code = Code?.Trim();
        return NavigationService.Instance.Close(this, new AuthenticatorResult(!string.IsNullOrEmpty(code), code));
    }

    public class Navigation
    {
        public Navigation(Type requestedBy)
        {
            RequestedBy = requestedBy;
        }

        public Type RequestedBy { get; }
    }
}
