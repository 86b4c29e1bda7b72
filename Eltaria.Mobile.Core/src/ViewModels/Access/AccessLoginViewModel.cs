/*
 * Backs the sign-in screen that follows the entry of a login. PrepareImpl stores the navigation
 * parameter, and Initialize then parses its JSON strings to decide whether to show the password
 * form, public provider buttons and the OpenEltaria customization, or to leave for
 * AccessHomeViewModel when no mode applies. Form sign-in sends Login and Password with the chosen
 * form provider type, the OpenEltaria code and an invitation key, then goes to the root screen or
 * to invitation handling. An MFA-required API error opens the authenticator screen and repeats the
 * sign-in with the returned code. PrepareImpl must run before Initialize, because _nav is read
 * there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Newtonsoft.Json;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.ViewModels.Access.Authenticator;
using Eltaria.Mobile.Core.ViewModels.Access.Password;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Eltaria.Mobile.Common.Configuration;

namespace Eltaria.Mobile.Core.ViewModels.Access;

public class AccessLoginViewModel : BaseOAuthViewModel<AccessLoginViewModel.Navigation>
{
    private bool _shouldDisplayHelpBtn;

    private bool _shouldDisplayOpenEltaria;

    private bool _isLoginByForm;

    private string _password;

    private bool _isLoginByPublicProvider;

    private List<AccessProviderTypeSdo> _availablePublicProviders;

    private AccessFormsCustomizationInfosSdo _openEltariaInfos;

    /// <summary>
    /// Chosen in ManageLoginModes and sent with every form sign-in; keeps the enum default when
    /// neither form provider is allowed.
    /// </summary>
    private AccessProviderTypeSdo _formAccessProviderTypeSdo;

    public override Task Initialize() => InitializeLogic();

    /// <summary>
    /// Each read of these command properties builds a new command instance.
    /// </summary>
    public IMvxCommand<AccessProviderTypeSdo> AuthenticateByProviderCommand =>
        new MvxAsyncCommand<AccessProviderTypeSdo>(DoAuthenticateByProvider);

    public IMvxCommand<string> FormLoginCommand => new MvxAsyncCommand<string>(DoFormLoginCommand);

    public IMvxAsyncCommand RetrievePasswordCommand => new MvxAsyncCommand(DoRetrievePasswordCommand);

    /// <summary>
    /// Set only from the navigation parameter in PrepareImpl; the form edits Password, not this
    /// value.
    /// </summary>
    public string Login { get; private set; }

    public string AppVersionInfo => GlobalConfiguration.AppVersionInfo;

    public string TxtPasswordPlaceholder => EmbeddedResources.Access.TxtPasswordPlaceholder;

    public string TxtLoginButton => EmbeddedResources.Access.TxtLoginButton;

    public string TxtRetrievePasswordButton => EmbeddedResources.Access.TxtRetrievePasswordButton;

    public string TxtConnectWithLabel => EmbeddedResources.Access.TxtConnectWithLabel;

    public string TxtHelpMessage => EmbeddedResources.Access.TxtAccessHelpMessage;

    public bool ShouldDisplayHelpBtn
    {
        get => _shouldDisplayHelpBtn;
        set => SetProperty(ref _shouldDisplayHelpBtn, value);
    }

    public bool ShouldDisplayOpenEltaria
    {
        get => _shouldDisplayOpenEltaria;
        set => SetProperty(ref _shouldDisplayOpenEltaria, value);
    }

    public bool IsLoginByForm
    {
        get => _isLoginByForm;
        set => SetProperty(ref _isLoginByForm, value);
    }

    public string Password
    {
        get => _password;
        set => SetProperty(ref _password, value);
    }

    public bool IsLoginByPublicProvider
    {
        get => _isLoginByPublicProvider;
        set => SetProperty(ref _isLoginByPublicProvider, value);
    }

    public List<AccessProviderTypeSdo> AvailablePublicProviders
    {
        get => _availablePublicProviders;
        set => SetProperty(ref _availablePublicProviders, value);
    }

    public AccessFormsCustomizationInfosSdo OpenEltariaInfos
    {
        get => _openEltariaInfos;
        set => SetProperty(ref _openEltariaInfos, value);
    }

    /// <summary>
    /// Stores the parameter for InitializeLogic and DoFormLoginCommand, which read _nav later;
    /// IsBusy is cleared so a reused instance does not start out busy.
    /// </summary>
    protected override void PrepareImpl(Navigation parameter)
    {
        IsBusy = false;

        _nav = parameter;

        Login = parameter.Login;
    }

    private Navigation _nav;

    public AccessLoginViewModel() : base(ViewLocation.AccessLogin)
    {
    }

    private Task InitializeLogic()
    {
        // The help button appears only when the embedded help text is non-empty.
        ShouldDisplayHelpBtn = !string.IsNullOrEmpty(TxtHelpMessage);

        var allowedProviders = new Dictionary<AccessProviderTypeSdo, AuthorizationRequestUrlResponse>();

        // If AllowedProviders fails to parse, the empty dictionary built above is kept, so no form
        // mode is enabled.
        try
        {
            allowedProviders =
                JsonConvert
                    .DeserializeObject<Dictionary<AccessProviderTypeSdo, AuthorizationRequestUrlResponse>>(_nav
                        .AllowedProviders);
        }
        catch (Exception)
        {
        }

        try
        {
            // OpenEltariaInfos is assigned only when customization JSON was passed; otherwise it
            // keeps its current value.
            if (!string.IsNullOrEmpty(_nav.CustomizationInfos))
            {
                OpenEltariaInfos =
                    JsonConvert.DeserializeObject<AccessFormsCustomizationInfosSdo>(_nav.CustomizationInfos);
            }

            // Any failure here is swallowed and leaves ShouldDisplayOpenEltaria at its previous
            // value.
            ShouldDisplayOpenEltaria = !OpenEltariaInfos.IsEmpty();
        }
        catch (Exception)
        {
        }

        // Runs even when both parses failed, so the screen still picks a mode or leaves.
        ManageLoginModes(allowedProviders);

        return Task.CompletedTask;
    }

    private void ManageLoginModes(Dictionary<AccessProviderTypeSdo, AuthorizationRequestUrlResponse> allowedProviders)
    {
        // Either form provider key turns on the password form.
        if (allowedProviders.ContainsKey(AccessProviderTypeSdo.EltariaByForm))
        {
            _formAccessProviderTypeSdo = AccessProviderTypeSdo.EltariaByForm;

            IsLoginByForm = true;
        }

        // Checked after Form, so when both are allowed OpenEltariaForm is the type sent with the
        // form sign-in.
        if (allowedProviders.ContainsKey(AccessProviderTypeSdo.OpenEltariaForm))
        {
            _formAccessProviderTypeSdo = AccessProviderTypeSdo.OpenEltariaForm;

            IsLoginByForm = true;
        }

        // The authentication service chooses which of the allowed providers are shown as public
        // login buttons.
        AvailablePublicProviders =
            AuthenticationService.Instance.GetPublicProvidersForLogin(allowedProviders).ToList();

        IsLoginByPublicProvider = AvailablePublicProviders.Count > 0;

        // With no form and no public provider there is nothing to sign in with, so the user is
        // sent back to the access home screen.
        if (!IsLoginByForm && !IsLoginByPublicProvider)
        {
            NavigationService.Instance.Navigate<AccessHomeViewModel>();
        }
    }

    #region Commands

    private async Task DoAuthenticateByProvider(AccessProviderTypeSdo provider)
    {
        // Whole social sign-in flow is delegated, tagged with this screen and Login mode and
        // cancelled with the view model's token.
        await AuthenticationHelper.Instance.ProcessSocialProviderAsync(ViewLocation.AccessLogin, provider,
            SocialAuthorizationMode.Login, CancellationToken);
    }

    private async Task DoFormLoginCommand(string authenticatorCode = null)
    {
        // A blank or whitespace password is refused with a toast.
        if (string.IsNullOrWhiteSpace(Password))
        {
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.CoreLoginViewModelEmptyPassword);
            return;
        }

        // Stays true through a successful sign-in and navigation; only the failure paths below
        // reset it.
        IsBusy = true;

        try
        {
            // Invitation key precedence: the external activation service's key first, then the one
            // passed in navigation, else Guid.Empty meaning no invitation.
            var invitationKey = Guid.Empty;
            if (ExternalActivationService.Instance.InvitationKey() != Guid.Empty)
            {
                invitationKey = ExternalActivationService.Instance.InvitationKey();
            }
            else if (_nav.InvitationKey.HasValue)
            {
                invitationKey = _nav.InvitationKey.Value;
            }

            var isSignInSucceeded = await AuthenticationService.Instance.GetSignInByFormAsync(
                Login,
                Password,
                _formAccessProviderTypeSdo,
                OpenEltariaHelper.Instance.OpenEltariaCode,
                invitationKey,
                CancellationToken,
                authenticatorCode);

            // A null result or Success false counts as a wrong password.
            if (isSignInSucceeded?.Success ?? false)
            {
                PreferencesService.Instance.LoggedInByForm = true;

                // With an invitation, iOS first goes to the root screen; on every platform the
                // invitation is then passed to the registration service and the normal root
                // navigation is skipped.
                if (invitationKey != Guid.Empty)
                {
                    if (EltariaApp.Instance.CurrentDevice.IsIos)
                    {
                        await RootNavigationHelper.GoToRoot(new RootViewModel.Navigation
                        {
                            HasJustLoggedInUsingFingerprint = true
                        });
                    }

                    await InvitationRegistrationService.Instance.ManageInvitationRequest(invitationKey.ToString());

                    return;
                }

                await RootNavigationHelper.GoToRoot(new RootViewModel.Navigation
                {
                    HasJustLoggedInUsingFingerprint = true
                });
            }
            else
            {
                IsBusy = false;
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning,
                    CoreErrorCode.CoreAccessWrongPassword);
            }
        }
        catch (Exception e)
        {
            IsBusy = false;
            // Every exception goes through the shared handler first, then gets a specific toast
            // below.
            ManageViewModelException(e);

            if (e is EltariaApiException ex)
            {
                // Too many attempts shows an error toast instead of the wrong-password warning.
                if (ex.ApiError == ApiErrorCode.TooManyLoginAttempts)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                        EmbeddedResources.Access.TxtTooManyLoginAttemptsLabel);
                    return;
                }

                if (ex.ApiError == ApiErrorCode.AuthenticationSigninMfaRequired)
                {
                    // Opens the authenticator screen and waits for its result; AccessHomeViewModel
                    // is passed as its type argument.
                    var authenticatorResult =
                        await NavigationService.Instance
                            .Navigate<AuthenticatorViewModel, AuthenticatorViewModel.Navigation,
                                AuthenticatorResult>(
                                new AuthenticatorViewModel.Navigation(typeof(AccessHomeViewModel)));

                    if (authenticatorResult?.Success == true)
                    {
                        // Repeats the whole sign-in with the entered code; Password is checked
                        // again and the same error handling applies to the retry.
                        await DoFormLoginCommand(authenticatorResult.AuthenticatorCode);
                        return;
                    }

                    // A cancelled or failed authenticator step ends with this toast and no
                    // sign-in.
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning,
                        EmbeddedResources.Access.TxtCodeAuthError);
                    return;
                }
            }

            // Any other failure, including API errors not matched above, is reported as a wrong
            // password.
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning,
                CoreErrorCode.CoreAccessWrongPassword);
        }
    }

    private Task DoRetrievePasswordCommand()
    {
        // Opens the reset request screen with the current Login, so the user does not type it
        // again.
        return NavigationService.Instance
            .Navigate<RequestPasswordResetViewModel, RequestPasswordResetViewModel.Navigation>(
                new RequestPasswordResetViewModel.Navigation(Login));
    }

    #endregion

    #region Navigation

    /// <summary>
    /// Parameter passed by the previous screen: AllowedProviders holds a JSON dictionary from
    /// provider type to authorization URL response, CustomizationInfos holds JSON for
    /// AccessFormsCustomizationInfosSdo, and InvitationKey is optional.
    /// </summary>
    public class Navigation
    {
        public string Login { get; set; }

        public string AllowedProviders { get; set; }

        public string CustomizationInfos { get; set; }

        public Guid? InvitationKey { get; set; }
    }

    #endregion
}
