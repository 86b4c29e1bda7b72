/*
 * Runs the first access screen. The user types an identifier, which can be an email, a
 * registration number or a company code, and the screen either requests access by email, loads a
 * branded Open Eltaria form, or checks a one-time code. FormMode switches between the Principal,
 * Code and OpenEltaria forms. InitializeLogic restores an invitation key, a stored code request or
 * the last user name. Every access response goes through ManageAccessResponse, which checks device
 * integrity and then branches on user status and workflow into authentication or registration.
 * IsBusy, UserName, RegisterMode, RegistrationKey and the OpenEltariaHelper singleton carry state
 * from one step to the next.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Mobile;
using Eltaria.DataObject.User.AuthAndRegister;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Client.Extensions.Security;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Biometrics;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Resilience;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.Biometrics;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.MobileApp;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Security;
using Eltaria.Mobile.Core.ViewModels.Access.InvitationErrorMessageHandlers;
using Eltaria.Mobile.Core.ViewModels.Access.RequestAccessErrorMessageHandlers;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Biometrics;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Access
{
    /// <summary>
    /// The Navigation type parameter carries an optional invitation key. PrepareImpl receives it,
    /// and InitializeLogic reads it to decide whether to start the invitation path.
    /// </summary>
    public class AccessHomeViewModel : BaseOAuthViewModel<AccessHomeViewModel.Navigation>
    {
        // Backing fields
        private bool _shouldDisplayHelpBtn;
        /// <summary>
        /// Holds the identifier typed on the Principal form. It is also restored from a stored code
        /// request or from secure storage, and it is sent with every access, code and registration
        /// call.
        /// </summary>
        private string _userName;
        /// <summary>
        /// Holds the email typed on the OpenEltaria form. DoOpenEltariaCommand copies it into
        /// UserName before verifying.
        /// </summary>
        private string _openEltariaEmail;
        private bool _shouldDisplayBiometricAuth;
        private bool _shouldDisplayPrivacy;
        private bool _isLoginByCode;
        private bool _codeSent;
        private string _codeToVerify;
        /// <summary>
        /// Selects which of the three forms the view shows. Several flows set it, so the last
        /// assignment wins.
        /// </summary>
        private AccessHomeFormMode _formMode;
        /// <summary>
        /// Holds the customization returned for a company code. It is also serialized for the login
        /// page and passed on with code registrations.
        /// </summary>
        private AccessFormsCustomizationInfosSdo _openEltariaInfos;
        private bool _openEltariaDisplayName;
        private string _openEltariaCompanyName;
        private bool _openEltariaDisplayLogo;
        private string _openEltariaLogoUrl;
        private string _privacyUrl;

        // Error message handlers for invitation requests.

        private readonly IDictionary<ApiErrorCode, RequestAccessErrorMessageHandler> _requestAccessErrorMessageHandlers =
            new Dictionary<ApiErrorCode, RequestAccessErrorMessageHandler>
            {
                {ApiErrorCode.InvitationValidityAlreadyValidated, new InvitationAlreadyValidatedErrorMessageHandler()},
                {ApiErrorCode.InvitationValidityExpired, new InvitationExpiredErrorMessageHandler()},
                {ApiErrorCode.InvitationValidityCanceled, new InvitationCancelledErrorMessageHandler()}
            };

        /// <summary>
        /// Stops a second Android fingerprint prompt from opening while one is still being awaited
        /// on this instance.
        /// </summary>
        private bool _isShowingFingerprintAuthentication;
        /// <summary>
        /// Set by PrepareImpl, by InitializeLogic from a cached Android activation message, or by
        /// RetrieveInvitationKey. InitializeLogic reads it to choose the invitation path.
        /// </summary>
        private Navigation _navigation;

        /// <summary>
        /// The base class receives ViewLocation.Root as this screen's location.
        /// </summary>
        public AccessHomeViewModel() : base(Common.Models.ViewLocation.Root)
        {
        }

        /// <summary>
        /// Returns the InitializeLogic task, so the framework awaits the whole restore sequence.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // The base handler runs first. The async work then starts without blocking the view's
            // appearance.
            DoViewAppeared();
        }

        /// <summary>
        /// Declared async void so ViewAppeared can return right away. Neither background task is
        /// awaited here.
        /// </summary>
        private async void DoViewAppeared()
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                // On iOS, the rapid SSO attempt starts on the thread pool after a 1.5 second delay
                // and is not awaited.
                await Task.Delay(1500);
#pragma warning disable 4014
                Task.Run(() => RapidSSOService.Instance.TryRapidConnectionAsync());
#pragma warning restore 4014
            }
#pragma warning disable 4014
            // Runs on every platform, but ManageAndroidBiometric returns at once unless the device
            // is Android and biometrics are enabled.
            Task.Run(() => ManageAndroidBiometric());
#pragma warning restore 4014
        }

        private async Task InitializeLogic()
        {
            // Starts each initialization on the Principal form. The stored code request below may
            // switch it to Code.
            FormMode = AccessHomeFormMode.Principal;

            // The help button is shown only when the help resource text is non-empty.
            ShouldDisplayHelpBtn = !string.IsNullOrEmpty(TxtHelpMessage);

            try
            {
                // Doing this here to be sure all tasks requested are cancelled. If we put this in override start of Access.Home then next Access.Home with InvitationKey will cancel the request before started.
                await TaskDispatcher.Instance.CancelAll();
            }
            catch (Exception e)
            {
                // A failure while cancelling dispatched tasks is reported, and initialization
                // continues.
                ManageViewModelException(e);
            }

            // Cannot use launch reason "Login", it is enough to test if app is resuming from closed state
            await ManageIosBiometric();

            // Persist Invitation key if coming from the universal deeplink and reactivate invitation registration process
            if (EltariaApp.Instance.CurrentDevice.IsDroid && ExternalActivationService.Instance.CachedMessage != null)
            {
                // On Android, a cached external activation message wins over any parameter from
                // PrepareImpl. A fresh Navigation is built from its payload.
                var invitationKey = ExternalActivationUtils.GetInvitationKey(ExternalActivationService.Instance.CachedMessage.ActivationPayload);
                _navigation = new Navigation(invitationKey);
            }

            // With an invitation key, only the access request runs. The stored code request, last
            // user name and app config steps in the else branch are skipped.
            if (_navigation?.InvitationKey != null)
            {
                // The key goes to RequestEmailAccess. That method accepts a non-email identifier
                // when a key is present and blanks UserName when no user is connected.
                await RequestEmailAccess(_navigation.InvitationKey);
            }
            else
            {
                // Clear bug in autofill userEmail field previously stored in registrationKey. This clean works only for AccessHome view.
                var storedRegistrationKey = await Task.Run(() => AuthenticationService.Instance.GetStoredRegistrationKeyAsync());
                // Restored so that DoVerifyCodeCommand can send it when a registration code is
                // verified.
                RegistrationKey = storedRegistrationKey;

                // We allow to initialize the form from one of these conditions
                // 1. It's an OpenEltaria form (for pending invitation is the only use case)
                // 2. We need to resend the code (i.e. user comes back from access form, but code expire or is invalid)
                var storedCodeInfos = await AuthenticationService.Instance.GetStoredCodeRequestAsync();
                // A stored request with an email brings the Code form back. For example,
                // StartRegistrationProcess stores RegisterMode true with the email, so returning
                // to this screen shows the code form in register mode with CodeSent already true.
                if (!string.IsNullOrWhiteSpace(storedCodeInfos?.Email))
                {
                    FormMode = AccessHomeFormMode.Code;
                    UserName = storedCodeInfos.Email;
                    IsLoginByCode = true;
                    RegisterMode = storedCodeInfos.RegisterMode;
                    CodeSent = true;

                    if (!string.IsNullOrWhiteSpace(storedCodeInfos.OpenEltariaKey))
                    {
                        // Restores the company code saved with the request, so verification calls
                        // can send OpenEltariaCode again.
                        OpenEltariaHelper.Instance.SetDynamicOpenEltaria(storedCodeInfos.OpenEltariaKey);
                    }
                }

                // If login has not been initialized by Open Eltaria form or resend code, we must retrieve last username
                if (string.IsNullOrWhiteSpace(UserName))
                {
                    // Retrieve last login
                    UserName = await Services.SecureStorage.SecureStorageService.Instance.LoadLastUsedUserIdentifier();
                }

                // The app config decides whether the privacy link is shown and where it points,
                // and IsBusy is cleared at the end of the restore.
                var appconfig = await MobileApplicationService.Instance.GetAppConfigAsync();
                ShouldDisplayPrivacy = appconfig.ShowPrivacyLink;
                PrivacyUrl = appconfig.PrivacyLink;
                IsBusy = false;
            }
        }

        /// <summary>
        /// Each read of these command properties builds a new command object.
        /// ManageAndroidBiometric runs this command directly after a successful fingerprint prompt.
        /// </summary>
        public IMvxAsyncCommand<StoredBiometricsInfos> BiometricSignInCommand =>
            new MvxAsyncCommand<StoredBiometricsInfos>(DoBiometricSignInCommand);

        public IMvxCommand RequestAccessCommand =>
            new MvxAsyncCommand(DoRequestAccessCommand);

        /// <summary>
        /// Bound with a Guid argument, which is passed to DoVerifyCodeCommand.
        /// </summary>
        public IMvxCommand<Guid> VerifyCodeCommand =>
            new MvxAsyncCommand<Guid>(DoVerifyCodeCommand);

        /// <summary>
        /// A synchronous command that only switches the form. It sends nothing to the server.
        /// </summary>
        public IMvxCommand HaveCodeCommand =>
            new MvxCommand(DoHaveCodeCommand);

        /// <summary>
        /// Clears the pending code state and returns the user to the identifier form.
        /// </summary>
        public IMvxAsyncCommand ResendCodeCommand =>
            new MvxAsyncCommand(DoResendCodeCommand);

        public IMvxCommand OpenEltariaCommand =>
            new MvxAsyncCommand(DoOpenEltariaCommand);

        public IMvxAsyncCommand ShowPrivacyLink =>
            new MvxAsyncCommand(DoShowPrivacyLink);

        // True when user is registering via code
        private bool RegisterMode { get; set; }

        // Contains the registration key to identify the user while registering via code (and the user is not logged in yet via SSO)
        private string RegistrationKey { get; set; }

        /// <summary>
        /// Taken from GlobalConfiguration for display on the screen.
        /// </summary>
        public string AppVersionInfo => GlobalConfiguration.AppVersionInfo;

        // Resources for AccessHome.principal form
        public string TxtAccessLabel => EmbeddedResources.Access.TxtAccessLabel;
        public string TxtAccessPlaceholder => EmbeddedResources.Access.TxtAccessPlaceholder;
        public string TxtAccessButton => EmbeddedResources.Access.TxtAccessButton;
        public string TxtHaveCodeButton => EmbeddedResources.Access.TxtHaveCodeButton;

        // Resources for AccessHome.code form
        public string TxtCodePlaceholder => EmbeddedResources.Access.TxtCodePlaceholder;
        public string TxtCodeSentLabel => EmbeddedResources.Access.TxtCodeSentLabel;
        public string TxtVerifyCodeButton => EmbeddedResources.Access.TxtVerifyCodeButton;
        public string TxtResendCodeButton => EmbeddedResources.Access.TxtResendCodeButton;

        // Resources for AccessHome.openEltaria form
        public string TxtOpenEltariaEmailPlaceholder => EmbeddedResources.Access.TxtOpenEltariaEmailPlaceholder;
        public string TxtOpenEltariaEmailLabel => EmbeddedResources.Access.TxtOpenEltariaEmailLabel;
        public string TxtOpenEltariaSubmitButton => EmbeddedResources.Access.TxtOpenEltariaSubmitButton;

        /// <summary>
        /// When this text is null or empty, InitializeLogic hides the help button.
        /// </summary>
        public string TxtHelpMessage => EmbeddedResources.Access.TxtAccessHelpMessage;

        public string TxtPrivacyButton => EmbeddedResources.Access.TxtAccessPrivacyBtn;

        public bool ShouldDisplayHelpBtn
        {
            get => _shouldDisplayHelpBtn;
            set => SetProperty(ref _shouldDisplayHelpBtn, value);
        }

        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value);
        }

        public string OpenEltariaEmail
        {
            get => _openEltariaEmail;
            set => SetProperty(ref _openEltariaEmail, value);
        }

        /// <summary>
        /// Set to true only by ManageIosBiometric and reset by ClearBiometrics, so the biometric
        /// button appears only on iOS.
        /// </summary>
        public bool ShouldDisplayBiometricAuth
        {
            get => _shouldDisplayBiometricAuth;
            set => SetProperty(ref _shouldDisplayBiometricAuth, value);
        }

        /// <summary>
        /// A plain auto-property with no change notification. Both biometric managers write it
        /// before using it.
        /// </summary>
        public bool AllowFingerprintAuthentication { get; private set; }

        public bool ShouldDisplayPrivacy
        {
            get => _shouldDisplayPrivacy;
            set => SetProperty(ref _shouldDisplayPrivacy, value);
        }

        // Mode selection
        public bool IsLoginByCode
        {
            get => _isLoginByCode;
            set => SetProperty(ref _isLoginByCode, value);
        }

        // True when code has been sent
        public bool CodeSent
        {
            get => _codeSent;
            set => SetProperty(ref _codeSent, value);
        }

        // Code
        public string CodeToVerify
        {
            get => _codeToVerify;
            set => SetProperty(ref _codeToVerify, value);
        }

        // Form visibility mode
        public AccessHomeFormMode FormMode
        {
            get => _formMode;
            set => SetProperty(ref _formMode, value);
        }

        /// <summary>
        /// Principal is the identifier form, Code is code entry and OpenEltaria is the branded
        /// email form.
        /// </summary>
        public enum AccessHomeFormMode
        {
            Principal = 0,
            Code = 1,
            OpenEltaria = 2
        }

        // Open Eltaria
        public AccessFormsCustomizationInfosSdo OpenEltariaInfos
        {
            get => _openEltariaInfos;
            // A null value resets the logo and name fields to null or false. Each derived property
            // raises its own change before OpenEltariaInfos does.
            set
            {
                // The field is assigned first, so the derived setters and their change handlers
                // see the new infos.
                _openEltariaInfos = value;
                OpenEltariaLogoUrl = value?.LogoUrl;
                OpenEltariaDisplayLogo = value?.DisplayLogo ?? false;
                OpenEltariaCompanyName = value?.CompanyName;
                OpenEltariaDisplayName = value?.DisplayName ?? false;
                RaisePropertyChanged(() => OpenEltariaInfos);
            }
        }

        public bool OpenEltariaDisplayName
        {
            get => _openEltariaDisplayName;
            set => SetProperty(ref _openEltariaDisplayName, value);
        }

        public string OpenEltariaCompanyName
        {
            get => _openEltariaCompanyName;
            set => SetProperty(ref _openEltariaCompanyName, value);
        }

        public bool OpenEltariaDisplayLogo
        {
            get => _openEltariaDisplayLogo;
            set => SetProperty(ref _openEltariaDisplayLogo, value);
        }

        public string OpenEltariaLogoUrl
        {
            get => _openEltariaLogoUrl;
            set => SetProperty(ref _openEltariaLogoUrl, value);
        }

        public string PrivacyUrl
        {
            get => _privacyUrl;
            set => SetProperty(ref _privacyUrl, value);
        }

        /// <summary>
        /// Routes the typed identifier. Text containing '@', or any text while an Open Eltaria key
        /// is active, goes to RequestEmailAccess. Other text goes there too when the app config
        /// allows registration numbers, and otherwise it is treated as a company code.
        /// </summary>
        private async Task ManageRequestAccess()
        {
            // An empty identifier is refused with a toast.
            if (string.IsNullOrWhiteSpace(UserName))
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.CoreLoginViewModelEmptyLogin);
                return;
            }

            // Check if the app is connected
            if (!ResilienceService.Instance.IsConnected)
            {
                // No request is attempted offline. The generic access error toast is shown
                // instead.
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.ReqAccessGenericError);
                return;
            }

            // Lower-casing does not change whether '@' is present. The Open Eltaria check lets the
            // branded form's identifier use the email path.
            var canUseEmail = UserName.ToLowerInvariant().Contains("@") || OpenEltariaHelper.Instance.IsOpenEltaria;

            if (!canUseEmail)
            {
                // Only reached for identifiers without '@'. It reads the app config to allow a
                // registration number.
                canUseEmail = await AllowRegistrationNumber();
            }

            if (canUseEmail)
            {
                await RequestEmailAccess();
            }
            else
            {
                // For example, an identifier with no '@' and registration numbers not allowed is
                // looked up as a company code.
                await RequestOpenSocCodeAccess();
            }
        }

        /// <summary>
        /// Reads the app config on every call. The result is not cached here.
        /// </summary>
        private async Task<bool> AllowRegistrationNumber()
        {
            var mobileAppConfig = await MobileApplicationService.Instance.GetAppConfigAsync();
            return mobileAppConfig.AllowRegistrationNumber;
        }

        /// <summary>
        /// Validates the identifier, calls the access API with the optional invitation key, and
        /// hands the response to ManageAccessResponse. API and other failures are turned into
        /// toasts here.
        /// </summary>
        private async Task RequestEmailAccess(Guid? invitationKey = null)
        {
            try
            {
                // Ignores the request while another operation holds IsBusy.
                if (IsBusy)
                {
                    return;
                }

                // Spaces are removed before validation, so the cleaned value is both checked and
                // sent.
                UserName = UserName.RemoveSpaces();

                // An identifier passes when it is an email, when an invitation key is present, or
                // when registration numbers are allowed. For example, a plain number with no key
                // and AllowRegistrationNumber false is rejected with an invalid email toast.
                var isInvalidIdentifier = !UserName.IsEmail() && !invitationKey.HasValue;

                if (isInvalidIdentifier)
                {
                    isInvalidIdentifier = !await AllowRegistrationNumber();
                }

                if (isInvalidIdentifier)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InvInvalidEmailLegacy);
                    return;
                }

                if (invitationKey.HasValue && !EltariaApiSecurity.Instance.IsUserConnected())
                {
                    // With an invitation and no connected user, an empty identifier is sent,
                    // leaving the key to identify the request.
                    UserName = string.Empty;
                }

                IsBusy = true;

                // Guid.Empty stands for the absence of an invitation key in the API call.
                var response = await AuthenticationService.Instance.RequestAccessAsync(UserName, invitationKey ?? Guid.Empty);

                if (response == null)
                {
                    // Turns a null response into an exception so the generic catch below shows
                    // ReqAccessGenericError.
                    throw new Exception("EltariaAccessProcessResponse == null");
                }

                await ManageAccessResponse(response, invitationKey);
            }
            catch (EltariaApiException apiE)
            {
                // An inactive user gets a dedicated toast. Other API errors are only reported
                // through ManageViewModelException, without a toast.
                if (apiE.ApiError == ApiErrorCode.AuthenticationSignInInactiveUser)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessUserDesactivated);
                }

                ManageViewModelException(apiE, new Dictionary<string, string> { { "UserName", UserName } });
                IsBusy = false;
            }
            catch (Exception e)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.ReqAccessGenericError);
                ManageViewModelException(e, new Dictionary<string, string> { { "UserName", UserName } });
                IsBusy = false;
            }
            finally
            {
                // Leaves IsBusy false when the method exits, whichever branch ran.
                if (IsBusy) IsBusy = false;
            }
        }

        /// <summary>
        /// Treats UserName as a company code. It looks up the branded form's customization, applies
        /// its integrity policy, and on success switches to the OpenEltaria form.
        /// </summary>
        private async Task RequestOpenSocCodeAccess()
        {
            try
            {
                if (IsBusy)
                {
                    return;
                }

                IsBusy = true;

                // A null result means the code is unknown, and the user gets the unknown-user
                // warning.
                var reqResult = await AuthenticationService.Instance.GetOpenEltariaInfos(UserName);

                if (reqResult == null)
                {
                    IsBusy = false;
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.CoreAccessUserUnknow);
                    IsBusy = false;
                    return;
                }

                // Set the integrity policy to use before calling the API
                SecurityService.Instance.CurrentIntegrityPolicy = reqResult.IntegrityPolicy;

                // Check device integrity
                var checkIntegrityResult = await SecurityService.Instance.CanContinueOnCheckIntegrityAsync(false);

                // An unsafe device under a non-Silent policy gets a dialog and stays on the
                // Principal form. Under the Silent policy the flow continues even on an unsafe
                // device.
                if (!checkIntegrityResult.IsDeviceSafe && checkIntegrityResult.IntegrityPolicyMode != AppIntegrityPolicyMode.Silent)
                {
                    // Display a dialog
                    await SecurityService.Instance.ManageSecurityDialog(checkIntegrityResult.IntegrityPolicyMode, checkIntegrityResult.SecurityCheckResult);

                    IsBusy = false;
                }
                else
                {
                    // Continue by requesting going to Open Soc form

                    IsBusy = false;

                    // Loading the infos first fills the logo and name fields before the
                    // OpenEltaria form becomes visible.
                    OpenEltariaInfos = reqResult;
                    FormMode = AccessHomeFormMode.OpenEltaria;
                    // The typed company code is handed over before UserName is cleared. The email
                    // is then entered separately into OpenEltariaEmail.
                    OpenEltariaHelper.Instance.SetDynamicOpenEltaria(UserName);
                    UserName = string.Empty;
                }
            }
            catch (Exception e)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessUserUnknow);
                // The failure is logged with the typed company code under the key Code.
                ManageViewModelException(e, new Dictionary<string, string> { { "Code", UserName } });
                IsBusy = false;
            }
        }

        /// <summary>
        /// Applies the response's integrity policy and checks the device, then refuses unrecognized
        /// users. After that it branches on UserStatus and, for accepted statuses, on Workflow into
        /// authentication or registration.
        /// </summary>
        private async Task ManageAccessResponse(EltariaAccessProcessResponse response, Guid? invitationKey = null)
        {
            SecurityService.Instance.CurrentIntegrityPolicy = response.IntegrityPolicy;

            // Check device integrity
            var checkIntegrityResult = await SecurityService.Instance.CanContinueOnCheckIntegrityAsync(false);

            if (!checkIntegrityResult.IsDeviceSafe && checkIntegrityResult.IntegrityPolicyMode != AppIntegrityPolicyMode.Silent)
            {
                // Display a dialog
                // No dialogs for Warn_DoNotMitigate
                await SecurityService.Instance.ManageSecurityDialog(checkIntegrityResult.IntegrityPolicyMode, checkIntegrityResult.SecurityCheckResult);
                IsBusy = false;
                return;
            }

            // As per reviewing our security checklist we must return a GENERIC error if user is not recognized
            if (response?.Providers == null || response.Providers.ContainsKey(AccessProviderTypeSdo.None))
            {
                // No providers, or a None provider, gets the same generic unknown-user warning
                // whatever the real cause.
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.CoreAccessUserUnknow);
                IsBusy = false;
                return;
            }

            // Valid, CreatedNewAccount and Unknown with the Registration workflow share the
            // workflow switch. Every other status ends with a toast and IsBusy false.
            switch (response.UserStatus)
            {
                // This guarded Unknown case has to stay above the plain Unknown case below, which
                // takes every other Unknown response.
                case AccessUserStatusSdo.Unknown when response.Workflow == AccessWorkflowSdo.Registration:
                case AccessUserStatusSdo.Valid:
                case AccessUserStatusSdo.CreatedNewAccount:
                    // The response's browser flag is stored app-wide before any SSO flow starts.
                    EltariaApp.Instance.ForceEdgeBrowser = response.ForceEdgeBrowser;

                    switch (response.Workflow)
                    {
                        case AccessWorkflowSdo.Authentification:
                        {
                            // Reset the secure stored player id only if it was about another user!
                            var lastUsedEmail = await Services.SecureStorage.SecureStorageService.Instance.LoadLastUsedUserIdentifier();
                            // An exact, case-sensitive string comparison. Any difference from the
                            // last stored identifier runs ClearBiometrics, which also turns the
                            // biometrics preference off.
                            if (lastUsedEmail != UserName)
                            {
                                ClearBiometrics();
                            }

                            // Store last used email address
                            await Services.SecureStorage.SecureStorageService.Instance.SaveLastUsedUserIdentifier(UserName);

                            // The identifier is saved before authentication starts, so it is
                            // restored on the next visit even if the flow leaves this screen.
                            await StartAuthenticationProcess(response, invitationKey);
                            break;
                        }
                        case AccessWorkflowSdo.Registration:
                        {
                            // Store last used email address
                            await Services.SecureStorage.SecureStorageService.Instance.SaveLastUsedUserIdentifier(UserName);

                            // The registration key and optional signup response come straight from
                            // the access response.
                            await StartRegistrationProcess(response.Providers, response.RegistrationKey, response.SignupResponse);
                            break;
                        }
                        case AccessWorkflowSdo.Error:
                            // The Error workflow means the email does not match the invitation.
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.AuthEmailNotCoherentWithInv);
                            break;
                        default:
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.ReqAccessUnknownError);
                            break;
                    }

                    break;

                case AccessUserStatusSdo.Unknown:
                    // Messages are picked in order: the registration-number workflow first, then a
                    // None provider, then an invitation error code found in the handler table
                    // (already validated, expired or canceled), and otherwise the generic unknown
                    // error.
                    if (response.Workflow == AccessWorkflowSdo.RegistrationNumber)
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.RegNumberNotFound);
                    }
                    else if (response.Providers.ContainsKey(AccessProviderTypeSdo.None))
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.AuthOpenSocKeyInvalidOrExpired);
                    }
                    else if (_requestAccessErrorMessageHandlers.TryGetValue(response.ErrorType, out var errorHandler))
                    {
                        // If we got a known error from the invitation registration process, we display it.
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, errorHandler.GetErrorMessage());
                    }
                    else
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.ReqAccessUnknownError);
                    }

                    IsBusy = false;
                    break;

                case AccessUserStatusSdo.Desactivated:
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.AuthAccessDisabledLegacy);
                    IsBusy = false;
                    break;

                // Too many attempts and unverified accounts get the same unknown-user message as
                // an unrecognized identifier.
                case AccessUserStatusSdo.TooManyAttemps:
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessUserUnknow);
                    IsBusy = false;
                    break;

                case AccessUserStatusSdo.NonVerified:
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessUserUnknow);
                    IsBusy = false;
                    break;

                default:
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.ReqAccessUnknownError);
                    IsBusy = false;
                    break;
            }
        }

        /// <summary>
        /// Returns false, navigating nowhere, when there is at most one provider and it is neither
        /// EltariaByForm nor WorkGroup. For example, {EltariaByCode} returns false, while
        /// {EltariaByForm} or any two providers navigate to the login page and return true.
        /// </summary>
        private bool HandleLoginByFormOrMultipleProviders(EltariaAccessProcessResponse response, Guid? invitationKey)
        {
            // If the form of multiple logins contains the form or more than 1 providers we navigate to our AccessLoginFormOrProvider page
            if (response.Providers.Count <= 1 && !response.Providers.ContainsKey(AccessProviderTypeSdo.EltariaByForm) && !response.Providers.ContainsKey(AccessProviderTypeSdo.WorkGroup))
            {
                return false;
            }

            // If serialization fails, the error is tracked and the login page receives an empty
            // string for the providers.
            var providerString = "";
            try
            {
                providerString = JsonConvert.SerializeObject(response.Providers);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            var infos = "";
            try
            {
                // JsonConvert serializes a null OpenEltariaInfos as the string "null", so the
                // login page receives "null" when no branded form is loaded.
                infos = JsonConvert.SerializeObject(OpenEltariaInfos);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            // The login page is given the email from the response, not the typed UserName.
            var navigation = new AccessLoginViewModel.Navigation
            {
                AllowedProviders = providerString,
                Login = response.UserEmail,
                CustomizationInfos = infos,
                InvitationKey = invitationKey
            };

            // The navigation is not awaited. The method reports true as soon as it is requested.
            NavigationService.Instance.Navigate<AccessLoginViewModel, AccessLoginViewModel.Navigation>(navigation);

            return true;
        }

        /// <summary>
        /// Handles a single EltariaByCode provider. It stores a sign-in code request with
        /// RegisterMode false and shows the Code form. Any other provider clears IsBusy and returns
        /// false so the caller can continue.
        /// </summary>
        private async Task<bool> HandleAuthenticationByCode(KeyValuePair<AccessProviderTypeSdo, AuthorizationRequestUrlResponse> provider)
        {
            if (provider.Key != AccessProviderTypeSdo.EltariaByCode)
            {
                IsBusy = false;
                return false;
            }

            IsLoginByCode = true;
            CodeSent = true;

            // Storing the email lets InitializeLogic bring back the Code form if the user leaves
            // and returns before verifying.
            await AuthenticationService.Instance.StoreCodeRequest(new CodeRegistrationInfo { RegisterMode = false, Email = UserName });

            FormMode = AccessHomeFormMode.Code;
            IsBusy = false;
            return true;
        }

        /// <summary>
        /// Tries the routes in order: a new account with no providers is rejected, then the form or
        /// multi-provider page, then code sign-in, then a pro SSO provider. Any route that does not
        /// navigate ends with IsBusy cleared.
        /// </summary>
        private async Task StartAuthenticationProcess(EltariaAccessProcessResponse response, Guid? invitationKey)
        {
            IsBusy = true;

            // A newly created account with no providers cannot sign in yet, so the deactivated
            // toast is shown.
            if (response.Providers.Count == 0 && response.UserStatus == AccessUserStatusSdo.CreatedNewAccount)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessUserDesactivated);
                IsBusy = false;
                return;
            }

            // Login by form or to choose the SSO options
            if (HandleLoginByFormOrMultipleProviders(response, invitationKey))
            {
                return;
            }

            // Reached only when the form page was not used, so the sign-in is recorded as not by
            // form.
            PreferencesService.Instance.LoggedInByForm = false;

            // Let's remove any stored stuff, could be when we login with a provider that wasn't AD
            XService.Instance.BiometricsClient.ClearBiometrics();

            // Takes the first entry the dictionary enumerates. Only one provider is expected here,
            // because the multi-provider case has already navigated away.
            var provider = response.Providers.FirstOrDefault();

            if (await HandleAuthenticationByCode(provider))
            {
                return;
            }

            if (OpenEltariaHelper.Instance.IsOpenEltaria)
            {
                // With Open Eltaria active, the email and company code are stored. On the next
                // initialization this non-empty email brings back the Code form with the key
                // restored.
                await AuthenticationService.Instance.StoreCodeRequest(new CodeRegistrationInfo { Email = UserName, OpenEltariaKey = OpenEltariaHelper.Instance.OpenEltariaCode });
            }

            // FirstOrDefault yields a pair with a null Value when no provider is marked pro, which
            // the null check below detects.
            var pro = response.Providers.FirstOrDefault(p => p.Value.IsProviderPro);
            if (pro.Value != null)
            {
                // Pro authenticating
                await AuthenticationHelper.Instance.ProcessSsoProvider(ViewLocation.Root, pro, SocialAuthorizationMode.Register, UserName, invitationKey);
            }
            else if (response.UserStatus == AccessUserStatusSdo.CreatedNewAccount)
            {
                // Unable to login, probably this account is still not ready to let you login
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessUserDesactivated);
            }

            // Reached after the SSO hand-off or the toast, so IsBusy is cleared either way.
            IsBusy = false;
        }

        /// <summary>
        /// The checks run in a fixed order: None, then storing the key, then Code, then an
        /// OpenEltariaKey signup, then the first provider in Edit mode.
        /// </summary>
        private async Task StartRegistrationProcess(Dictionary<AccessProviderTypeSdo, AuthorizationRequestUrlResponse> allowedProviders, string registrationKey, SignupResponse signupResponse = null)
        {
            // Busy for the whole registration sequence. Each early return clears the flag itself.
            IsBusy = true;

            // If we do not have provider with matched type id, we are unable to authenticate
            if (allowedProviders.ContainsKey(AccessProviderTypeSdo.None))
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.CoreAccessUserUnknow);
                IsBusy = false;
                return;
            }

            // No more allowed to register through social providers or code. We store the registry key and proceed with edit/email flow

            // Store the registry key
            await AuthenticationService.Instance.StoreRegistrationKey(registrationKey);
            // Kept on the instance as well, because DoVerifyCodeCommand in register mode sends it
            // with the code.
            RegistrationKey = registrationKey;

            // The code request is stored when code registration is allowed or Open Eltaria is
            // active. Only the EltariaByCode case switches to the Code form and stops. An Open
            // Eltaria-only case falls through to the checks below.
            if (allowedProviders.ContainsKey(AccessProviderTypeSdo.EltariaByCode) || OpenEltariaHelper.Instance.IsOpenEltaria)
            {
                // If user it can register through code, we store the email registered to use it while registering

                await AuthenticationService.Instance.StoreCodeRequest(new CodeRegistrationInfo { RegisterMode = true, Email = UserName, OpenEltariaKey = OpenEltariaHelper.Instance.OpenEltariaCode });

                if (allowedProviders.ContainsKey(AccessProviderTypeSdo.EltariaByCode))
                {
                    FormMode = AccessHomeFormMode.Code;
                    IsLoginByCode = true;
                    RegisterMode = true;
                    CodeSent = true;

                    IsBusy = false;
                    return;
                }
            }

            // A signup already done server-side for an Open Eltaria key is finished by the helper,
            // with empty strings for the registration key and company code.
            if (allowedProviders.ContainsKey(AccessProviderTypeSdo.OpenEltariaKey) && signupResponse != null)
            {
                await AuthenticationHelper.Instance.ManageRegisterResponseAsync(signupResponse, signupResponse.ProviderType, UserName, CancellationToken, "", "");
                IsBusy = false;
                return;
            }

            // The fallback takes the first enumerated provider in Edit mode. No invitation key is
            // passed on this path.
            var provider = allowedProviders.FirstOrDefault();

            await AuthenticationHelper.Instance.ProcessSsoProvider(ViewLocation.Root, provider, SocialAuthorizationMode.Edit, UserName);
            IsBusy = false;
        }

        /// <summary>
        /// On Android with biometrics enabled, shows the fingerprint prompt when the device allows
        /// it. A success signs in, and a non-cancel failure disables biometrics.
        /// </summary>
        private async Task ManageAndroidBiometric()
        {
            if (!EltariaApp.Instance.CurrentDevice.IsDroid || !PreferencesService.Instance.EnableBiometrics)
            {
                return;
            }

            // Written before the prompt check so that later reads see what the device currently
            // allows.
            AllowFingerprintAuthentication = await BiometricsService.Instance.AllowFingerprintAuthentication();

            if (AllowFingerprintAuthentication)
            {
                if (!_isShowingFingerprintAuthentication)
                {
                    try
                    {
                        // The fingerprint prompt opens at most once every five minutes. The
                        // timestamp lives on EltariaApp, so it outlasts this view model. For
                        // example, a prompt shown at 12:00 UTC blocks any new prompt until 12:05
                        // UTC.
                        if (DateTime.UtcNow >= EltariaApp.Instance.LastAuthenticateWithFingerprintDisplayDateTime.AddMinutes(5))
                        {
                            _isShowingFingerprintAuthentication = true;
                            var fingerprintAuthenticationResult = await BiometricsService.Instance.AuthenticateWithFingerprint(null, typeof(AccessHomeViewModel));
                            _isShowingFingerprintAuthentication = false;

                            // The timestamp is updated after the prompt completes, whatever the
                            // result, so the five-minute window counts from when the prompt
                            // closes.
                            EltariaApp.Instance.LastAuthenticateWithFingerprintDisplayDateTime = DateTime.UtcNow;

                            if (fingerprintAuthenticationResult.Success)
                            {
                                // The infos returned by the prompt are passed to the same command
                                // the view binds to.
                                await BiometricSignInCommand.ExecuteAsync(fingerprintAuthenticationResult.BiometricInfos);
                            }
                            else
                            {
                                // Only a user cancel keeps biometrics enabled. Any other failure
                                // turns them off and clears the stored id.
                                if (fingerprintAuthenticationResult.Code != FingerprintAuthenticationResult.ErrorCode.Cancelled)
                                {
                                    // We should not force user to disable fingerprint authentication when result is not success along to user
                                    // clicking the Negative button of the fingerprint authentication dialog
                                    PreferencesService.Instance.EnableBiometrics = false;
                                    PreferencesService.Instance.IsFingerprintPermissionAlreadyAsked = false;

                                    // Clean stored id
                                    XService.Instance.BiometricsClient.ClearBiometrics();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception while prompting or signing in clears all biometric state
                        // and is then reported.
                        ClearBiometrics();
                        ManageViewModelException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Called from InitializeLogic, not ViewAppeared. On iOS with biometrics enabled, it
        /// decides whether to show the biometric sign-in button.
        /// </summary>
        private async Task ManageIosBiometric()
        {
            if (!EltariaApp.Instance.CurrentDevice.IsIos || !PreferencesService.Instance.EnableBiometrics)
            {
                return;
            }

            AllowFingerprintAuthentication = await BiometricsService.Instance.AllowFingerprintAuthentication();

            try
            {
                var info = await XService.Instance.BiometricsClient.GetSavedBiometricId(true);
                // Shows the button only when a saved biometric id exists and the device allows
                // fingerprint authentication. For example, Guid.Empty hides it.
                ShouldDisplayBiometricAuth = info.BiometricId != Guid.Empty && AllowFingerprintAuthentication;
            }
            catch (Exception ex)
            {
                // A failure reading the saved id clears all biometric state.
                ClearBiometrics();
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Signs in with a stored biometric id and goes to the root view. A failure shows the
        /// mapped API error and clears biometrics.
        /// </summary>
        private async Task BiometricSignIn(StoredBiometricsInfos biometricInfos)
        {
            // Offline, the stored biometric data is kept and only the generic access error is
            // shown.
            if (!ResilienceService.Instance.IsConnected)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.ReqAccessGenericError);
                return;
            }

            // Missing or empty infos clear biometric state silently, without a toast.
            if (biometricInfos == null || biometricInfos.BiometricId == Guid.Empty)
            {
                ClearBiometrics();
                return;
            }

            try
            {
                IsBusy = true;
                var biometricSignInResult = await AuthenticationService.Instance.GetSignInByBiometrics(biometricInfos.BiometricId, biometricInfos.UserEmail, CancellationToken);

                if (biometricSignInResult == null || !biometricSignInResult.Success)
                {
                    // A null result and a failed result both become an exception, so the catch
                    // handles them the same way.
                    throw new Exception("EltariaBiometricSignInResponse == null");
                }

                if (biometricSignInResult.Success)
                {
                    // The root view is told the user has just signed in by fingerprint.
                    await RootNavigationHelper.GoToRoot(new RootViewModel.Navigation
                    {
                        HasJustLoggedInUsingFingerprint = true
                    });
                }

                IsBusy = false;
            }
            catch (Exception exc)
            {
                // The exception is mapped to an API error code, which picks the toast text.
                var apiError = EltariaApiErrorCodeHelper.GetApiErrorCode(exc);
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, apiError);
                ManageViewModelException(exc);

                ClearBiometrics();

                IsBusy = false;
            }
        }

        /// <summary>
        /// Clears the stored biometric client data and hides the iOS button. It also turns the
        /// biometrics preference off and resets the flag that records the fingerprint permission
        /// was already asked.
        /// </summary>
        private void ClearBiometrics()
        {
            XService.Instance.BiometricsClient.ClearBiometrics();
            ShouldDisplayBiometricAuth = false;

            // We should not force user to disable fingerprint authentication in the Pofile Page when result is not success along to user
            // clicking the Negative button of the fingerprint authentication dialog
            PreferencesService.Instance.EnableBiometrics = false;
            PreferencesService.Instance.IsFingerprintPermissionAlreadyAsked = false;
        }

        private Task DoBiometricSignInCommand(StoredBiometricsInfos biometricInfos)
        {
            return BiometricSignIn(biometricInfos);
        }

        /// <summary>
        /// Does nothing when the URL from the app config is null or empty. Otherwise it opens the
        /// URL in the platform web browser.
        /// </summary>
        private Task DoShowPrivacyLink()
        {
            if (string.IsNullOrEmpty(PrivacyUrl))
            {
                return Task.CompletedTask;
            }

            XService.Instance.WebBrowser.ShowWebPage(PrivacyUrl);
            return Task.CompletedTask;
        }

        private Task DoRequestAccessCommand()
        {
            return ManageRequestAccess();
        }

        /// <summary>
        /// Verifies CodeToVerify as a sign-in or as a registration, depending on RegisterMode. A
        /// blank code does nothing. Successful paths return before the final lines, so a null or
        /// failed result or an exception falls through to the wrong-code toast.
        /// </summary>
        private async Task DoVerifyCodeCommand(Guid deviceId)
        {
            if (string.IsNullOrWhiteSpace(CodeToVerify))
            {
                return;
            }

            IsBusy = true;

            try
            {
                if (!RegisterMode)
                {
                    // OpenEltariaCode is sent so codes for a branded form are checked against its
                    // company code.
                    var result = await AuthenticationService.Instance.GetSignInByCodeAsync(CodeToVerify, UserName, OpenEltariaHelper.Instance.OpenEltariaCode);
                    if (result?.Success ?? false)
                    {
                        // The stored request is cleared so the next initialization starts on the
                        // Principal form.
                        await AuthenticationService.Instance.ClearCodeRequest();

                        // A pending invitation key from external activation is processed after
                        // sign-in. Otherwise the app goes to the root view.
                        if (ExternalActivationService.Instance.InvitationKey() != Guid.Empty)
                        {
                            // Invite and login
                            await InvitationRegistrationService.Instance.ManageInvitationRequest(ExternalActivationService.Instance.InvitationKey().ToString());
                        }
                        else
                        {
                            // Normal login
                            await RootNavigationHelper.GoToRoot(new RootViewModel.Navigation
                            {
                                HasJustLoggedInUsingFingerprint = true
                            });
                        }

                        return;
                    }
                }
                else
                {
                    // The device language is sent as a two-letter code. For example, a UI culture
                    // of fr-FR sends "fr".
                    var result = await AuthenticationService.Instance.GetRegistrationInfosWithCodeAsync(
                        CodeToVerify,
                        UserName,
                        RegistrationKey,
                        OpenEltariaHelper.Instance.OpenEltariaCode,
                        deviceCulture: CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
                    if (result != null)
                    {
                        // The registration result is handed on with EltariaByCode as the provider
                        // and the stored registration key, company code and customization infos.
                        await AuthenticationHelper.Instance.ManageRegisterResponseAsync(result, AccessProviderTypeSdo.EltariaByCode, UserName, CancellationToken, RegistrationKey, OpenEltariaHelper.Instance.OpenEltariaCode, OpenEltariaInfos);
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }

            // Reached on any failure, leaving the user on the Code form to try again.
            IsBusy = false;
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CoreAccessWrongCode);
        }

        /// <summary>
        /// Shows code entry for a user who already holds a code. CodeSent and the stored request
        /// stay unchanged.
        /// </summary>
        private void DoHaveCodeCommand()
        {
            FormMode = AccessHomeFormMode.Code;
            IsLoginByCode = true;
        }

        /// <summary>
        /// Clears the stored code request and returns to the identifier form: OpenEltaria when a
        /// dynamic company code is active, Principal otherwise. It also resets IsLoginByCode,
        /// CodeToVerify and CodeSent.
        /// </summary>
        private async Task DoResendCodeCommand()
        {
            await AuthenticationService.Instance.ClearCodeRequest();

            FormMode = OpenEltariaHelper.Instance.IsOpenEltaria ? AccessHomeFormMode.OpenEltaria : AccessHomeFormMode.Principal;
            IsLoginByCode = false;
            CodeToVerify = string.Empty;
            CodeSent = false;
        }

        /// <summary>
        /// Submits the email typed on the branded form. It needs an active company code and a
        /// non-blank, valid email, and the response goes through the same ManageAccessResponse flow
        /// as an email request.
        /// </summary>
        private async Task DoOpenEltariaCommand()
        {
            try
            {
                if (!OpenEltariaHelper.Instance.IsOpenEltaria || string.IsNullOrWhiteSpace(OpenEltariaEmail))
                {
                    return;
                }

                if (!OpenEltariaEmail.IsEmail())
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InvInvalidEmailLegacy);
                    return;
                }

                IsBusy = true;

                // The open eltaria code is already stored in safestorage by SetDynamicOpenEltaria, we can ignore it
                UserName = OpenEltariaEmail;
                // The email and the stored company code are verified together, and a null response
                // is turned into an exception for the catch below.
                var response = await AuthenticationService.Instance.VerifyOpenEltariaCodeAsync(OpenEltariaEmail, OpenEltariaHelper.Instance.OpenEltariaCode);

                if (response == null)
                {
                    throw new Exception("VerifyOpenEltariaCode == null");
                }

                // No invitation key is passed on this path.
                await ManageAccessResponse(response);
            }
            catch (Exception e)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.ReqAccessUnknownError);
                // The failure is logged with the company code rather than the email.
                ManageViewModelException(e, new Dictionary<string, string> { { "OpenEltariaKey", OpenEltariaHelper.Instance.OpenEltariaCode } });
                IsBusy = false;
            }
        }

        /// <summary>
        /// MvvmCross calls Prepare before Initialize, so the invitation key is in place when
        /// InitializeLogic reads it.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            _navigation = parameter;
        }

        /// <summary>
        /// Carries only the optional invitation key. A null key means a normal access screen.
        /// </summary>
        public class Navigation
        {
            public Navigation(Guid? invitationKey)
            {
                InvitationKey = invitationKey;
            }

            /// <summary>
            /// Settable so RetrieveInvitationKey can update an existing instance in place.
            /// </summary>
            public Guid? InvitationKey { get; set; }
        }

        /// <summary>
        /// Declared async void, so callers do not wait for it. A null message falls back to the
        /// cached activation message. Only an invitation with no connected user sets the key and
        /// reruns Initialize.
        /// </summary>
        public async void RetrieveInvitationKey(ExternalActivationMessage message)
        {
            // This is a fallback method, used when Play Store calls this activity as it is already running
            if (message == null)
            {
                message = ExternalActivationService.Instance.GetCachedMessage();
            }

            if (message == null)
            {
                return;
            }

            if (message.ActivationType == ExternalActivationUtils.ActivationType.Invitation && !EltariaApiSecurity.Instance.IsUserConnected())
            {
                var invitationKey = ExternalActivationUtils.GetInvitationKey(message.ActivationPayload);

                if (_navigation == null)
                {
                    // A new Navigation is created when none was prepared. Otherwise the existing
                    // one gets the new key.
                    _navigation = new Navigation(invitationKey);
                }
                else
                {
                    _navigation.InvitationKey = invitationKey;
                }

                // Reruns the whole InitializeLogic, including the task cancellation and the
                // invitation access request.
                await Initialize();

                // The cached message is cleared only after Initialize completes, so on Android
                // InitializeLogic can still read it.
                ExternalActivationService.Instance.ClearCachedMessage();
            }
        }
    }
}
