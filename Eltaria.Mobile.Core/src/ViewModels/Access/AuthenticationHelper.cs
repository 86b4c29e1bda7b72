/*
 * Runs the app's external sign-in flows: signing in with an identity provider, creating an account
 * through SSO, and linking or unlinking a provider on the current user. ProcessSsoProvider and
 * ProcessSocialProviderAsync publish an MvxMsgProviderAuthRequest carrying the authorization and
 * callback URIs. The provider result comes back later as an MvxMsgProviderAuthorization passed to
 * OnProviderActionMessageReceived, which filters on view location and error type.
 * VerifyOAuthResponseAsync then picks DoLoginAsync, DoRegisterAsync (which goes through
 * ManageRegisterResponseAsync) or DoAddProviderAsync according to the authorization mode. Progress
 * is reported through the OnAuthenticationBusyEvent delegate, failures become toasts logged
 * through LogException, and the singleton's _invitationKey carries an invitation from
 * ProcessSsoProvider to DoLoginAsync.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration;
using MvvmCross.Navigation;
using Newtonsoft.Json;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.Messages;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messaging.UserProfile;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.Messenging.UserProfile;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.CompanyPages;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Root;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Access
{
    #region AuthenticationHelper

    /// <summary>
    /// Helper to manage social providers Authentication and manage the social authentication flow
    /// </summary>
    public class AuthenticationHelper
    {
        #region properties

        /// <summary>
        /// Lazily created shared instance using double-checked locking: the outer null test skips
        /// the lock once the instance exists, and the inner test inside the lock stops two threads
        /// racing on first access from each constructing one.
        /// </summary>
        public static AuthenticationHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new AuthenticationHelper();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Guards only the creation of _instance; nothing else in the class locks on it.
        /// </summary>
        private static readonly object Instancelock = new object();

        private static AuthenticationHelper _instance;

        /// <summary>
        /// Invoked with true when work starts and false when a flow ends or fails. It is called
        /// directly with no null check, so a subscriber must assign it before any method here runs,
        /// or the call throws NullReferenceException.
        /// </summary>
        public AuthenticationEvents.AuthenticationBusyEventEventHandler OnAuthenticationBusyEvent { get; set; }


        /// <summary>
        /// Invitation key kept from the last ProcessSsoProvider call. DoLoginAsync falls back to it
        /// only when ExternalActivationService has no key, and because the class is a singleton it
        /// survives until the next ProcessSsoProvider call overwrites it.
        /// </summary>
        private Guid? _invitationKey;

        #endregion

        #region social auth process

        /// <summary>
        /// Starts the authorization request of an SSO identity provider
        /// </summary>
        /// <param name="viewLocation"> current view location</param>
        ///<param name="provider">provider OAuth Url</param>
        /// <param name="authorizationMode">account creation mode</param>
        public async Task ProcessSsoProvider(ViewLocation viewLocation, KeyValuePair<AccessProviderTypeSdo, AuthorizationRequestUrlResponse> provider, SocialAuthorizationMode authorizationMode, string email, Guid? invitationKey = default)
        {
            // The busy flag is raised before the try, so an exception from this call is not caught
            // by the handler below.
            OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(true));
            // Assigned even when null, so a key left from an earlier SSO attempt is cleared.
            _invitationKey = invitationKey;

            try
            {
                // DoRegisterAsync reads this email back and passes it as the login for the
                // registration screen.
                await AuthenticationService.Instance.StoreOriginalSsoEmail(email);

                // Publishing hands the URIs to whichever subscriber opens the provider page; the
                // outcome arrives later as an MvxMsgProviderAuthorization, not as a result of this
                // call. A null or malformed URL makes the Uri constructor throw, which lands in
                // the catch below.
                EltariaMvxMessenger.Instance.Publish(new MvxMsgProviderAuthRequest(this, viewLocation, provider.Key, new Uri(provider.Value.AuthorizationRequestUrl),
                        new Uri(provider.Value.CallbackUrl), authorizationMode, provider.Value.UseViewController));

                // Reached only if publishing succeeded; DoLoginAsync later calls
                // ValidateProviderAsync on the same service after a successful sign-in.
                RapidSSOService.Instance.RegisterProvider(provider, email);
            }
            catch (Exception exception)
            {
                // Busy is cleared only on failure; on success it stays raised until the
                // authorization result is handled.
                OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InternalError);
                LogException(exception, new Dictionary<string, string> { { "Provider", provider.ToString() } });
            }
        }

        /// <summary>
        /// Handles a signup response in three ways: sign in directly when the server returned a
        /// token with an Ok status, show an error when no company is eligible or the status is not
        /// Ok, and otherwise open the registration form with the eligible companies serialized as
        /// JSON.
        /// </summary>
        public async Task ManageRegisterResponseAsync(SignupResponse response, AccessProviderTypeSdo provider, string login, CancellationToken ct, string registrationKey = "", string openEltariaKey = "", AccessFormsCustomizationInfosSdo customizationInfos = null)
        {
            try
            {
                // Both conditions are required; a token with a non-Ok status falls through to the
                // checks below.
                if (response.OAuthAccessToken != null && response.SignupValidationStatus == RegistrationValidationResult.Ok)
                {
                    // Each step runs only if the previous one returned true, and the user context
                    // is read from the cache only.
                    bool result = await UserTokenService.Instance.SaveUserToken(response.OAuthAccessToken);

                    if (result)
                        result = await UserContextService.Instance.LoadUserContext(GetRequestReturnMode.CacheOnly);

                    if (result)
                    {
                        // A pending external invitation takes priority over going to the home
                        // page.
                        if (ExternalActivationService.Instance.InvitationKey() != Guid.Empty)
                        {
                            await InvitationRegistrationService.Instance.ManageInvitationRequest(ExternalActivationService.Instance.InvitationKey().ToString());
                        }
                        else
                        {
                            // Go to home page
                            await RootNavigationHelper.GoToRoot();
                        }
                    }
                    else
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.UnableToLoadUserContext);
                        OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                    }

                    // Ends the signed-in path so the company and status checks below never run for
                    // it.
                    return;
                }

                // A null list and an empty list are both rejected. For example, a response with no
                // token and zero companies shows WrongOrUnauthorizedRegistrationParameters and
                // logs "ManageRegisterResponse - No Company" with the login.
                if (response.EligibleCompanies == null || response.EligibleCompanies.Count == 0)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.WrongOrUnauthorizedRegistrationParameters);
                    LogException(new Exception("ManageRegisterResponse - No Company"), new Dictionary<string, string> { { "Login", login } });
                    OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                    return;
                }

                // Falls back to the stored registration key when the caller passed none;
                // DoRegisterAsync already passes the stored one.
                if (string.IsNullOrWhiteSpace(registrationKey))
                    registrationKey = await AuthenticationService.Instance.GetStoredRegistrationKeyAsync();

                // Checked after the company list, so a response with no companies logs the missing
                // company rather than the status.
                if (response.SignupValidationStatus != RegistrationValidationResult.Ok)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.WrongOrUnauthorizedRegistrationParameters);
                    LogException(new Exception(response.SignupValidationStatus.ToString()), new Dictionary<string, string> { { "Login", login } });
                    OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                    return;
                }

                // The stored code request is cleared only once the registration form is about to
                // open.
                await AuthenticationService.Instance.ClearCodeRequest();

                string registrationCompanies = JsonConvert.SerializeObject(response.EligibleCompanies);
                // Stays an empty string when no customization was given and is passed to the
                // navigation unchanged.
                string customizationInfosString = "";

                if (customizationInfos != null)
                {
                    customizationInfosString = JsonConvert.SerializeObject(customizationInfos);
                }

                // The login falls back to the provider's email only when the caller gave none; if
                // both are empty the login stays empty.
                if (string.IsNullOrEmpty(login))
                {
                    if (!string.IsNullOrEmpty(response.ProviderUserInfo?.Email))
                    {
                        login = response.ProviderUserInfo.Email;
                    }
                }

                // The navigation object carries everything the registration screen needs,
                // including the whole signup response.
                await NavigationService.Instance.Navigate<AccessRegisterViewModel, AccessRegisterViewModel.Navigation>(
                    new AccessRegisterViewModel.Navigation { Provider = provider, Login = login, NeedToSetPassword = response.NeedToSetPassword, RegistrationCompanies = registrationCompanies, ValidationPasswordRegEx = response.ValidationPasswordRegEx, RegistrationKey = registrationKey, CustomizationInfos = customizationInfosString, SignupResponse = response });
            }
            catch (Exception exception)
            {
                // Logs only; this catch sends no toast and leaves the busy flag as it was.
                LogException(exception);
            }
        }


        /// <summary>
        /// Like ProcessSsoProvider but fetches the provider URLs from the server. The second
        /// argument is true only in Share mode.
        /// </summary>
        public async Task ProcessSocialProviderAsync(ViewLocation viewLocation, AccessProviderTypeSdo provider, SocialAuthorizationMode authorizationMode, CancellationToken ct)
        {
            OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(true));

            try
            {
                AuthorizationRequestUrlResponse response = await AuthenticationService.Instance.GetProviderAuthUrlAsync(provider, authorizationMode == SocialAuthorizationMode.Share);

                // A null response is turned into an exception so it takes the same toast-and-log
                // path as any other failure.
                if (response == null)
                    throw new Exception("Auth URLS response is null");

                // UseViewController is always false on this path, unlike the SSO path, which takes
                // it from the server response.
                EltariaMvxMessenger.Instance.Publish(new MvxMsgProviderAuthRequest(this, viewLocation, provider, new Uri(response.AuthorizationRequestUrl),
                        new Uri(response.CallbackUrl), authorizationMode, false));

            }
            catch (Exception exception)
            {
                // Busy is cleared here and again in finally; the return inside catch still runs
                // the finally block.
                OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InternalError);
                LogException(exception, new Dictionary<string, string> { { "Provider", provider.ToString() } });
                return;
            }
            finally
            {
                // Runs on success too, so busy is cleared right after publishing, before the
                // provider result arrives; OnProviderActionMessageReceived raises it again when
                // the result comes in.
                OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
            }
        }

        /// <summary>
        /// Handles the result of a provider authorization request
        /// </summary>
        /// <param name="viewLocation">current view location</param>
        /// <param name="message">The message info with message type and auth params</param>
        /// <param name="ct">Cancellation token</param>
        public async Task OnProviderActionMessageReceived(ViewLocation viewLocation, MvxMsgProviderAuthorization message, CancellationToken ct)
        {
            try
            {
                // Every view handling this message may receive it; only the view whose location
                // matches the one that started the request reacts.
                if (message.Location != viewLocation)
                    return;

                OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(true));

                // Only None continues the flow. Canceled clears busy with no log or toast, while
                // Denied, NonceError, the SSL certificate error and any unknown value log the
                // provider's response string and show the generic error toast.
                switch (message.Error)
                {
                    case OAuthAuthorizationRequestErrorType.None:
                        // VerifyOAuthResponseAsync manages the busy flag and error toasts itself.
                        await VerifyOAuthResponseAsync(viewLocation, message, ct);
                        break;
                    case OAuthAuthorizationRequestErrorType.Denied:
                        LogException(new Exception("OnProviderAuthorizationMessageReceived"), new Dictionary<string, string> { { "ViewLocation", viewLocation.ToString() }, { "Provider", message.Provider.ToString() }, { "Error", message.ResponseString } });
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InternalError);
                        OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                        break;
                    case OAuthAuthorizationRequestErrorType.NonceError:
                        LogException(new Exception("OnProviderAuthorizationMessageReceived"), new Dictionary<string, string> { { "ViewLocation", viewLocation.ToString() }, { "Provider", message.Provider.ToString() }, { "Error", message.ResponseString } });
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InternalError);
                        OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                        break;
                    case OAuthAuthorizationRequestErrorType.UnptrustedSslCertificateError:
                        LogException(new Exception("OnProviderAuthorizationMessageReceived"), new Dictionary<string, string> { { "ViewLocation", viewLocation.ToString() }, { "Provider", message.Provider.ToString() }, { "Error", message.ResponseString } });
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InternalError);
                        OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                        break;
                    case OAuthAuthorizationRequestErrorType.Canceled:
                        OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                        break;
                    default:
                        // Unknow
                        LogException(new Exception("OnProviderAuthorizationMessageReceived"), new Dictionary<string, string> { { "ViewLocation", viewLocation.ToString() }, { "Provider", message.Provider.ToString() }, { "Error", message.ResponseString } });
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InternalError);
                        OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only logs; the busy flag is not changed on this path.
                AppLogger.Instance.TrackException(ex);
            }
        }


        /// <summary>
        /// Verifies a successful provider authorization and continues the flow depending on the authorization mode:
        /// <list type="bullet">
        /// 1. Login: the user is signed in with the provider, or sent to registration to join a company
        /// 2. SSO account creation: the registration informations are retrieved and the registration is continued
        /// 3. Register / Share: the provider connection is added to the current user
        /// </list>    
        /// </summary>
        /// <param name="viewLocation">current view location if necesssary (unique generic view)</param>
        /// <param name="message">MvxMsgProviderAuthorization contained info and requestparams</param>
        /// <param name="ct">Cancellation token</param>
        /// <returns>Task : Asynchronous task</returns>
        private async Task VerifyOAuthResponseAsync(ViewLocation viewLocation, MvxMsgProviderAuthorization message, CancellationToken ct)
        {
            try
            {
                if (viewLocation != message.Location)
                    return;

                OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(true));

                // May be null when nothing was stored; the null-conditional access below handles
                // that.
                CodeRegistrationInfo codeRegistration = await AuthenticationService.Instance.GetStoredCodeRequestAsync();

                // The dynamic open key from the stored code request is applied before the switch.
                // This way it is in place when DoLoginAsync and DoRegisterAsync read
                // OpenEltariaHelper.Instance.OpenEltariaCode.
                if (!string.IsNullOrWhiteSpace(codeRegistration?.OpenEltariaKey))
                {
                    OpenEltariaHelper.Instance.SetDynamicOpenEltaria(codeRegistration.OpenEltariaKey);
                }

                // 2 : Define next action depending on user status
                switch (message.AuthorizationMode)
                {
                    // Each mode breaks when its handler returns true; false jumps to default,
                    // which clears busy, shows the generic error and logs provider and mode. Modes
                    // not listed go straight to default.
                    case SocialAuthorizationMode.Login:
                        if (await DoLoginAsync(message.Provider, message.ResponseString, ct))
                            break;
                        goto default;

                    case SocialAuthorizationMode.SsoAccountCreation:
                        if (await DoRegisterAsync(message.Provider, message.ResponseString, ct))
                            break;
                        goto default;

                    case SocialAuthorizationMode.Register:
                    // Register and Share share one handler, which tells the two modes apart
                    // itself.
                    case SocialAuthorizationMode.Share:
                        if (await DoAddProviderAsync(viewLocation, message, ct))
                            break;
                        goto default;

                    default:
                        // Exception, stop operation, display error
                        OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InternalError);
                        LogException(new Exception("VerifyResponse"), new Dictionary<string, string> { { "provider", message.Provider.ToString() }, { "mode", message.AuthorizationMode.ToString() } });
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions thrown by any of the three handlers land here, with the same handling
                // as the default case.
                OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.InternalError);
                LogException(e);
            }
        }

        /// <summary>
        /// Returns false only when the server response is null or not successful; every other path
        /// navigates and returns true.
        /// </summary>
        private async Task<bool> DoLoginAsync(AccessProviderTypeSdo provider, string responseString, CancellationToken ct)
        {
            ProviderSignInResult response = await AuthenticationService.Instance.GetSignInByProviderAsync(provider, responseString, OpenEltariaHelper.Instance.OpenEltariaCode, ct);

            if (response == null || !response.Success)
                return false;

            // Sign-in with the provider succeeded but the user must first join a company, so the
            // registration screen opens in join mode with that single company.
            if (response.ProceedToRegistrationNeeded)
            {
                List<CompanyDetailForRegistration> companies = new List<CompanyDetailForRegistration> { response.RequestJoinCompanyDetail };

                await NavigationService.Instance.Navigate<AccessRegisterViewModel, AccessRegisterViewModel.Navigation>(
                        new AccessRegisterViewModel.Navigation { InvitationKey = Guid.Empty.ToString(), IsJoinCompany = true, RegistrationCompanies = JsonConvert.SerializeObject(companies), JoinCompanyRequestKey = response.RequestJoinCompanyKey });

                return true;
            }

            // Provider validation and clearing the stored code request happen only on a normal
            // sign-in, not on the join path above.
            await RapidSSOService.Instance.ValidateProviderAsync();
            await AuthenticationService.Instance.ClearCodeRequest();

            // Priority is the external activation key first, then _invitationKey, otherwise none.
            // For example, with an empty external key and _invitationKey holding G, the invitation
            // request is made for G; a stored Guid.Empty counts as no invitation.
            Guid invitationKey = Guid.Empty;
            if (ExternalActivationService.Instance.InvitationKey() != Guid.Empty)
            {
                invitationKey = ExternalActivationService.Instance.InvitationKey();
            }
            else if (_invitationKey.HasValue)
            {
                invitationKey = _invitationKey.Value;
            }

            if (invitationKey != Guid.Empty)
            {
                await (InvitationRegistrationService.Instance.ManageInvitationRequest(invitationKey.ToString()));
            }
            else
            {
                // HasJustLoggedInUsingFingerprint is set to true on this provider sign-in path.
                await RootNavigationHelper.GoToRoot(new RootViewModel.Navigation() { HasJustLoggedInUsingFingerprint = true });
            }

            return true;
        }

        /// <summary>
        /// True means only that the server returned a response; ManageRegisterResponseAsync judges
        /// its content and shows its own errors, so even a rejected registration returns true and
        /// no second generic toast appears.
        /// </summary>
        private async Task<bool> DoRegisterAsync(AccessProviderTypeSdo provider, string responseString, CancellationToken ct)
        {
            string registrationKey = await AuthenticationService.Instance.GetStoredRegistrationKeyAsync();

            // The language is sent as the two-letter code of the current UI culture, for example
            // "fr" for fr-FR.
            var response = await AuthenticationService.Instance.GetRegistrationInfosWithProviderAsync(provider, registrationKey, responseString, OpenEltariaHelper.Instance.OpenEltariaCode, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            if (response != null)
            {
                // The email saved by ProcessSsoProvider; if it is empty,
                // ManageRegisterResponseAsync falls back to the provider's email.
                var email = await AuthenticationService.Instance.GetStoredOriginalSsoEmail();
                await ManageRegisterResponseAsync(response, provider, email, ct, registrationKey, OpenEltariaHelper.Instance.OpenEltariaCode);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Links a provider in Register mode, refreshes company pages in Share mode, then flushes
        /// pending shares for the target network.
        /// </summary>
        private async Task<bool> DoAddProviderAsync(ViewLocation viewLocation, MvxMsgProviderAuthorization message, CancellationToken ct)
        {

            // The provider's callback response string is sent as the callback URL so the server
            // can complete the connection.
            ProviderConnectionRequest request = new ProviderConnectionRequest
            {
                AuthentificationRequestCallbackUrl = message.ResponseString,
                ProviderType = message.Provider,
                IsOrgManagedAccount = message.IsAdditionnalAccount
            };

            // Busy is cleared before the server call, so the UI is not blocked while the
            // connection is added.
            OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));

            if (message.AuthorizationMode == SocialAuthorizationMode.Register)
            {
                // Only Register mode calls the server; a false result makes
                // VerifyOAuthResponseAsync show the generic error.
                bool success = await UserService.Instance.AddSocialConnection(request, ct);

                if (!success)
                    return false;

                // Tells the current view and the social-network listeners to reload before
                // confirming with a success toast.
                EltariaMvxMessenger.Instance.Publish(new MvxMsgRefreshData(this, viewLocation));
                EltariaMvxMessenger.Instance.Publish(new MvxSocialNetworksUpdateMessage(this));
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, CoreMessageCode.CoreUserProfileViewModelConnectionLinked);
            }
            else if (message.AuthorizationMode == SocialAuthorizationMode.Share)
            {
                // Add or Update Company Page if reconnect particularity of AD
                if (message.Provider != AccessProviderTypeSdo.AzureAd)
                {
                    await CompanyPageService.Instance.UpdateCompanyPagesScope(message.ShareTargetNetwork.ToString());
                }
            }

            // Pending shares are flushed for the target network; for Echo this happens only in
            // Share mode, for any other network in either mode.
            if (message.ShareTargetNetwork != null)
            {
                if (message.ShareTargetNetwork != SocialNetworkNameSdo.Echo || (message.ShareTargetNetwork == SocialNetworkNameSdo.Echo && message.AuthorizationMode == SocialAuthorizationMode.Share))
                    await ShareService.Instance.FlushNotProcessedSharesByNetwork(message.ShareTargetNetwork.Value);
            }

            return true;
        }

        /// <summary>
        /// Unlinks a provider from the current user; a false result from the server is reported as
        /// the last remaining provider.
        /// </summary>
        public async Task RemoveProviderAsync(ViewLocation viewLocation, AccessProviderTypeSdo provider, bool isAdditionnalAccount, CancellationToken ct)
        {
            OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(true));
            ProviderConnectionRequest request = new ProviderConnectionRequest { ProviderType = provider, IsOrgManagedAccount = isAdditionnalAccount };

            try
            {
                bool success = await UserService.Instance.RemoveSocialConnection(request, ct);

                if (success)
                {
                    EltariaMvxMessenger.Instance.Publish(new MvxMsgRefreshData(this, viewLocation));
                    EltariaMvxMessenger.Instance.Publish(new MvxSocialNetworksUpdateMessage(this));
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, CoreMessageCode.CoreUserProfileViewModelConnectionRemoved);
                    OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                }
                else
                {
                    // A false result is always mapped to CannotDeleteTheLastProvider, the only
                    // failure reason this path reports.
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.CannotDeleteTheLastProvider);
                    LogException(new Exception("ManageRemoveProvider"), new Dictionary<string, string> { { "Error", CoreErrorCode.CannotDeleteTheLastProvider.ToString() } });
                    OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                }
            }
            catch (Exception exception)
            {
                // The exception is converted to an API error code by the helper, used both for the
                // toast and the log entry.
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EltariaApiErrorCodeHelper.GetApiErrorCode(exception));
                LogException(exception, new Dictionary<string, string> { { "Provider", provider.ToString() }, { "Error", EltariaApiErrorCodeHelper.GetApiErrorCode(exception).ToString() } });
                OnAuthenticationBusyEvent(this, new AuthenticationEvents.AuthenticationBusyEvent(false));
                return;
            }
        }

        /// <summary>
        /// Sends the exception and optional extra properties to AppLogger. For an
        /// EltariaApiException it adds an ApiError entry to the caller's dictionary, creating one
        /// if none was passed.
        /// </summary>
        private static void LogException(Exception ex, Dictionary<string, string> additionnalInfos = null)
        {
            // The comparison is on the exact type, so only a EltariaApiException itself gets the
            // ApiError entry; derived exception types take the plain branch.
            if (ex?.GetType() == typeof(EltariaApiException))
            {
                var exception = ex as EltariaApiException;
                if (exception == null) return;
                if (additionnalInfos == null)
                {
                    additionnalInfos = new Dictionary<string, string>();
                }
                // Add throws if the key already exists; none of the callers in this class pass an
                // ApiError key.
                additionnalInfos.Add("ApiError", exception.ApiError.ToString());
                AppLogger.Instance.TrackException(ex, additionnalInfos);
            }
            else
            {
                AppLogger.Instance.TrackException(ex, additionnalInfos);
            }
        }
        #endregion
    }
    #endregion
}
