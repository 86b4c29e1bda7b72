/*
 * Wraps the authentication endpoints of the web API for the mobile client: requesting access,
 * building login provider lists, signing in by form, code, biometrics or external provider,
 * registering, and logging off. Most calls build a request object, post it through the shared
 * WebApiHttpClient singleton, and on a sign-in response save the OAuth token with UserTokenService
 * and then load the user context with UserContextService. Short-lived registration state
 * (registration key, pending code request, original SSO email) sits in CacheService between
 * screens under fixed keys, and ClearCodeRequest removes two of them. Logging off clears server,
 * badge, SSO and local state before navigating to a platform-specific start screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialNetworksConnection;

using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Legal.SignUp;
using Eltaria.DataObject.Mobile;
using Eltaria.DataObject.CompanyPage;
using Eltaria.DataObject.Social;
using Eltaria.DataObject.SocialNetwork;

using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration.ConfigurationSettings;
using ConfigurationSettings = Eltaria.Mobile.Common.Configuration.ConfigurationSettings;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.MobileApp;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.AppIntegrity;
using Eltaria.Mobile.Core.ViewModels.Preloading;

namespace Eltaria.Mobile.Core.Services.Authentication
{
    /// <summary>
    /// Manage Authentication from the devices
    /// </summary>
    public class AuthenticationService : ServiceBase
    {
        #region Constants

        /// <summary>
        /// Fixed cache keys shared by each Store/Get pair below, so a value stored by one method is
        /// found by its matching getter and removed by ClearCodeRequest.
        /// </summary>
        private const string RegistrationKeyCacheKey = "RegistrationKeyCacheKey";
        private const string CodeRequestCacheKey = "CodeRequestCacheKey";
        private const string OriginalSsoEmailCacheKey = "OriginalSsoEmailCacheKey";

        #endregion

        #region Singleton 

        /// <summary>
        /// Lazily created process-wide instance; every read takes the lock, so concurrent first
        /// reads still produce a single instance.
        /// </summary>
        public static AuthenticationService Instance
        {
            get
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new AuthenticationService();
                    }

                    return _instance;
                }
            }
        }

        private static readonly object Instancelock = new object();
        static AuthenticationService _instance = null;

        #endregion

        /// <summary>
        /// Starts the access flow for a username, sending the current OpenEltariaHelper code, the
        /// "eltaria" callback scheme and the UI language as a two-letter ISO code, such as "fr"
        /// under a French UI culture.
        /// </summary>
        public Task<EltariaAccessProcessResponse> RequestAccessAsync(string userName, Guid invitationKey)
        {
            var request = new EltariaAccessProcessRequest
            {
                Username = userName, 
                OpenEltariaKey = OpenEltariaHelper.Instance.OpenEltariaCode,
                LoginCallbackScheme = "eltaria",
                Culture = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
            };

            // Guid.Empty means no invitation, so InvitationKey is only set for a real key and
            // otherwise keeps the request object's default.
            if (invitationKey != Guid.Empty)
            {
                request.InvitationKey = invitationKey;
            }

            return WebApiHttpClient.Instance.PostAsync<EltariaAccessProcessResponse>("Authentication/RequestAccess", request);
        }

        /// <summary>
        /// Filters the keys of the provider dictionary down to those enabled in the social network
        /// settings; the dictionary values are ignored and output order follows the dictionary's
        /// enumeration. For example, keys {Facebook, Apple} with Facebook login enabled give
        /// [Facebook].
        /// </summary>
        public IEnumerable<AccessProviderTypeSdo> GetPublicProvidersForLogin(Dictionary<AccessProviderTypeSdo, AuthorizationRequestUrlResponse> providersList)
        {
            var builtProviderList = new List<AccessProviderTypeSdo>();

            foreach (var provider in providersList)
            {
                switch (provider.Key)
                {
                    case AccessProviderTypeSdo.LinkedIn:
                        if (ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsLinkedInLoginEnabled)
                        {
                            builtProviderList.Add(AccessProviderTypeSdo.LinkedIn);
                        }
                        break;
                    case AccessProviderTypeSdo.Facebook:
                        if (ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsFacebookLoginEnabled)
                        {
                            builtProviderList.Add(AccessProviderTypeSdo.Facebook);
                        }
                        break;
                    case AccessProviderTypeSdo.Twitter:
                        if (ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsTwitterLoginEnabled)
                        {
                            builtProviderList.Add(AccessProviderTypeSdo.Twitter);
                        }
                        break;
                    case AccessProviderTypeSdo.Google:
                        if (ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsGoogleLoginEnabled)
                        {
                            builtProviderList.Add(AccessProviderTypeSdo.Google);
                        }
                        break;
                    case AccessProviderTypeSdo.VKontakte:
                        if (ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsVkontakteLoginEnabled)
                        {
                            builtProviderList.Add(AccessProviderTypeSdo.VKontakte);
                        }
                        break;
                    case AccessProviderTypeSdo.Yammer:
                        if (ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsYammerLoginEnabled)
                        {
                            builtProviderList.Add(AccessProviderTypeSdo.Yammer);
                        }
                        break;
                    // ActiveDirectory and Apple are never returned here, and any enum value
                    // without a case is dropped as well.
                    case AccessProviderTypeSdo.ActiveDirectory:
                        break;
                    case AccessProviderTypeSdo.Apple:
                        break;
                }
            }

            return builtProviderList;
        }

        /// <summary>
        /// Logs the user off in a fixed order: server logout and badge cleanup, then the SSO
        /// logoff, then local cleanup, then navigation. The two flags control whether the server
        /// and SSO are told, and whether the user is sent to a new-app store page instead of the
        /// start screen.
        /// </summary>
        public async Task LogOff(bool actionIsTriggeredByUser = false, bool redirectingNewApp = false)
        {

            // Failures in this block are logged and swallowed, so local cleanup and navigation
            // still run when the server or badge client fails.
            try
            {
                var companyId = Guid.Empty;
                // With a current company, its id is used and the server logout is posted only for
                // a user-initiated logoff; with no current company, the last company id saved in
                // preferences is used and the server is not called.
                if (EltariaApp.Instance.CurrentCompany != null)
                {
                    companyId = EltariaApp.Instance.CurrentCompany.Id;
                    if (actionIsTriggeredByUser)
                    {
                        await WebApiHttpClient.Instance.PostAsync<bool>("Authentication/logout");
                    }
                }
                else
                    companyId = PreferencesService.Instance.LastCompanyId;

                // Badge logoff and cache-invalidation reset are skipped when no company id could
                // be found from either source.
                if (companyId != Guid.Empty)
                {
                    XService.Instance.BadgeIconClient.LogOff(companyId);
                    XService.Instance.BadgeIconClient.StoreShouldInvalidateNotificationCache(companyId, false);
                }

            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            // The SSO logoff runs outside the try block, so an exception here propagates and skips
            // the cleanup and navigation that follow.
            if (actionIsTriggeredByUser)
            {
                await RapidSSOService.Instance.LogOff();
            }

            // Local cleanup runs before any navigation, so the next screen starts without the
            // previous session's data.
            await CoreCleaner.Cleanup(true, actionIsTriggeredByUser);

            if (redirectingNewApp)
            {
                var mobileAppConfig = await MobileApplicationService.Instance.GetAppConfigAsync();
                // The redirect URL is chosen by platform; a null, empty or whitespace URL falls
                // back to the normal start screen rather than opening the redirect page.
                var storeUrl = EltariaApp.Instance.CurrentDevice.IsIos ? mobileAppConfig.IosRedirectNewAppUrl : mobileAppConfig.AndroidRedirectNewAppUrl;
                if (!string.IsNullOrWhiteSpace(storeUrl))
                {
                    var nav = new RedirectingNewAppViewModel.Navigation(storeUrl);

                    await NavigationService.Instance.Navigate<RedirectingNewAppViewModel, RedirectingNewAppViewModel.Navigation>(nav);
                }

                else
                {
                    await NavigateToHome();
                }

            }
            else
            {
                await NavigateToHome();
            }
        }


        /// <summary>
        /// Start screen after logoff: iOS devices go to PreLoadingViewModel, all others to
        /// AccessHomeViewModel.
        /// </summary>
        private Task NavigateToHome()
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                return NavigationService.Instance.Navigate<PreLoadingViewModel>();
            }
            else
            {
                return NavigationService.Instance.Navigate<AccessHomeViewModel>();
            }
        }

        /// <summary>
        /// Asks the server for the authorization URL of an external provider, choosing the scope
        /// context, request type and page id from the current user profile and the arguments.
        /// </summary>
        public Task<AuthorizationRequestUrlResponse> GetProviderAuthUrlAsync(AccessProviderTypeSdo provider, bool newPermissionRequest, string pageId = null)
        {
            var authScopeContext = false;

            if (EltariaApp.Instance.CurrentUserProfile != null)
            {
                var userCompanyPages = EltariaApp.Instance.CurrentUserProfile.CompanyPages;

                // The company-page sharing scope is requested only when the user's CompanyPages
                // holds a key equal to the provider's social network name as text; with no profile
                // or no pages, the default scope is used.
                if (userCompanyPages != null && userCompanyPages.Any(c => c.Key == provider.ToSocialNetworkNameSdo().ToString()))
                {
                    authScopeContext = true;
                }
            }

            



            SocialNetworkPermissionsRequestTypeSdo requestType = SocialNetworkPermissionsRequestTypeSdo.AppAuthorization;
            // A new permission request changes the request type only for Facebook, which becomes
            // RefreshingToken; for all other providers it stays AppAuthorization.
            if (newPermissionRequest)
            {
                switch (provider)
                {
                    case AccessProviderTypeSdo.Facebook:
                        requestType = SocialNetworkPermissionsRequestTypeSdo.RefreshingToken;
                        break;
                }
            }

            // The "myAccount" page id is sent as null, so the server sees no page id.
            if (pageId == "myAccount")
                pageId = null;

            var request = new AuthorizationRequestUrlRequest
            {
                ProviderType = provider,
                RequestType = requestType,
                LoginCallbackScheme = "eltaria",
                AuthScopeContext = authScopeContext ? AuthScopeContextSdo.CompanyPagesSharing : AuthScopeContextSdo.Default,
                PageId = pageId
            };

            return WebApiHttpClient.Instance.PostAsync<AuthorizationRequestUrlResponse>("Authentication/GetAuthorizationRequestUrlForProvider", request);
        }

        /// <summary>
        /// Signs in with login and password, plus an optional authenticator code sent as PinCode.
        /// There is no catch here, so network errors and a null response reach the caller as
        /// exceptions.
        /// </summary>
        public async Task<SignInResult> GetSignInByFormAsync(string login, string password, AccessProviderTypeSdo provider, string openEltariaKey, Guid? invitationKey, CancellationToken ct, string authenticatorCode = null)
        {
            var request = new SigninRequest
            {
                ProviderType = provider,
                Email = login,
                Password = password,
                OpenEltariaKey = openEltariaKey,
                InvitationKey = invitationKey,
                PinCode = authenticatorCode ,
            };
           
            var response = await WebApiHttpClient.Instance.PostAsync<SigninResponse>("Authentication/sign-in", request);
            
            if (response == null)
            {
                throw new Exception("Request = null");
            }
            
            // The && short-circuits: the user context is loaded only when the token was saved, and
            // Success is true only if both steps return true.
            return new SignInResult()
            {
                Success = await UserTokenService.Instance.SaveUserToken(response.OAuthAccessToken)
                && await UserContextService.Instance.LoadUserContext(),
            };
        }

        /// <summary>
        /// Signs in with a biometric token id and email through the TokenSignIn endpoint; like the
        /// form sign-in it throws on a null response or a network failure and reports success only
        /// if the token save and the context load both succeed.
        /// </summary>
        public async Task<SignInResult> GetSignInByBiometrics(Guid biometricId, string email, CancellationToken ct)
        {
           

            var response = await WebApiHttpClient.Instance.PostAsync<SigninResponse>
                ("Authentication/TokenSignIn", new EltariaTokenSignInRequest()
                {
                    Token = biometricId,
                    UserEmail = email,
                });

            if (response == null)
            {
                throw new Exception("Request = null");
            }
            
            return new SignInResult()
            {
                Success = await UserTokenService.Instance.SaveUserToken(response.OAuthAccessToken)
                       && await UserContextService.Instance.LoadUserContext(),
            };
        }

        /// <summary>
        /// Requests a new biometric token for a device; any exception becomes a response with
        /// Success false and the exception message, so callers check Success instead of catching.
        /// </summary>
        public  async Task<TokenGenerationResponse> GenerateBiometricToken(Guid deviceId)
        {
            try
            {
                var request = new EltariaTokenGenerationRequest()
                {
                    DeviceId = deviceId
                };

                var response = await WebApiHttpClient.Instance.PostAsync<TokenGenerationResponse>
                    ("Authentication/GetAuthenticationToken", request);

                return response;
            }
            catch (Exception ex)
            {
               return new TokenGenerationResponse()
               {
                Success = false,
                Message = ex.Message
               };
            }
        }

        /// <summary>
        /// Completes an external-provider sign-in from the provider's callback string. Every
        /// exception is logged and the result is returned as created, without Success being set, so
        /// callers never see an exception from this method.
        /// </summary>
        public async Task<ProviderSignInResult> GetSignInByProviderAsync(AccessProviderTypeSdo provider, string providerResponseString, string openEltariaKey, CancellationToken ct)
        {
            var result = new ProviderSignInResult();
            try
            {
                var request = new SigninRequest
                {
                    AuthentificationRequestCallbackUrl = providerResponseString,
                    ProviderType = provider,
                    OpenEltariaKey = openEltariaKey
                };
                
                var response = await WebApiHttpClient.Instance.PostAsync<SigninResponse>("Authentication/sign-in", request);
                
                if (response == null)
                {
                    throw new Exception("Request = null");
                }

                // A join-company request needs both the detail and a non-empty key. In that case
                // the token is saved without loading the user context, the result of the save is
                // not checked, and Success is true with ProceedToRegistrationNeeded set so the
                // caller goes on to registration.
                if (response.RequestJoinCompanyDetail != null && !String.IsNullOrEmpty(response.RequestJoinCompanyKey))
                {
                    result.ProceedToRegistrationNeeded = true;
                    result.RequestJoinCompanyDetail = response.RequestJoinCompanyDetail;
                    result.RequestJoinCompanyKey = response.RequestJoinCompanyKey;
                    result.Success = true;
                    await UserTokenService.Instance.SaveUserToken(response.OAuthAccessToken);
                    return result;
                }

                // Outside the join-company case a token is required; a missing one throws and ends
                // in the catch, returning the result with Success not set.
                if (response.OAuthAccessToken == null)
                {
                    throw new Exception("OAuthAccessToken = null");
                }
                
                var success = await UserTokenService.Instance.SaveUserToken(response.OAuthAccessToken);

                // The context is loaded only after the token is saved, and Success is set only
                // when both steps succeed.
                if (success)
                {
                    success = await UserContextService.Instance.LoadUserContext();
                }

                if (success)
                {
                    result.Success = true;
                }
                return result;

            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return result;
            }
        }

		/// <summary>
		/// Signs in with an emailed pin code using the EltariaByCode provider type; any failure,
		/// including a null response, is logged and returned as Success false instead of an
		/// exception.
		/// </summary>
		public async Task<SignInResult> GetSignInByCodeAsync(string pincode, string email, string openEltariaKey)
		{
			try
			{
				var request = new SigninRequest
				{
                    ProviderType = AccessProviderTypeSdo.EltariaByCode,
					Email = email,
					PinCode = pincode,
                    OpenEltariaKey = openEltariaKey
				};

				var response = await WebApiHttpClient.Instance.PostAsync<SigninResponse>("Authentication/sign-in", request);

                if (response == null)
                {
                    throw new Exception("Request = null");
                }

                return new SignInResult()
                {
                    Success = await UserTokenService.Instance.SaveUserToken(response.OAuthAccessToken)
                    && await UserContextService.Instance.LoadUserContext(),
                };
           }
			catch (Exception ex)
			{
				AppLogger.Instance.TrackException(ex);
				return new SignInResult
				{
					Success = false,
				};
			}
		}


        /// <summary>
        /// Posts a sign-up request with a pin code and registration key to get the registration
        /// details; any failure is logged and returns null, so callers must check for null.
        /// </summary>
        public async Task<SignupResponse> GetRegistrationInfosWithCodeAsync(string pincode, string email, string registrationKey, string openEltariaKey, string deviceCulture)
        {
            try
            {
                var request = new SignupRequest
                {
                    ProviderType = AccessProviderTypeSdo.EltariaByCode,
                    PinCode = pincode,
                    RegistrationKey = registrationKey,
                    DeviceCulture = deviceCulture,
                };

                var response = await WebApiHttpClient.Instance.PostAsync<SignupResponse>("Authentication/sign-up", request);
                      
                if (response == null)
                {
                    throw new Exception("GetRegistrationInfosWithCodeAsync: response = null");
                }

                return response;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return null;
            }
        }

        /// <summary>
        /// Same sign-up call as the code variant but authenticated by the provider callback string;
        /// it also returns null after logging on any failure.
        /// </summary>
        public async Task<SignupResponse> GetRegistrationInfosWithProviderAsync(AccessProviderTypeSdo provider, string registrationKey, string providerResponseString, string openEltariaKey, string deviceCulture)
        {
            try
            {
                var request = new SignupRequest
                {
                    ProviderType = provider,
                    AuthentificationRequestCallbackUrl = providerResponseString,
                    RegistrationKey = registrationKey,
                    DeviceCulture = deviceCulture,

                };

                var response = await WebApiHttpClient.Instance.PostAsync<SignupResponse>("Authentication/sign-up", request);

                if (response == null)
                {
                    throw new Exception("GetRegistrationInfosWithProviderAsync: response = null");
                }
                return response;

            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return null;
            }
        }


        /// <summary>
        /// Submits the completed registration, then saves the returned token and loads the user
        /// context for the registration's CompanyId so the session opens on that company. Any
        /// failure is logged and returns false.
        /// </summary>
        public async Task<bool> FinalizeRegistrationAsync(RegisterRequest registrationInfos, CancellationToken ct)
        {


            try
            {
                var response = await WebApiHttpClient.Instance.PostAsync<SigninResponse>("Authentication/register", registrationInfos);

                if (response == null)
                {
                    throw new Exception("FinalizeRegistrationAsync: response = null");
                }
               

                var result = await UserTokenService.Instance.SaveUserToken(response.OAuthAccessToken)
                             && await UserContextService.Instance.LoadUserContext(companyId: registrationInfos.CompanyId);

                return result;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return false;
            }
        }



        /// <summary>
        /// Caches the registration key under a fixed key with the CacheDurationInMn.Hour duration,
        /// so later screens of the flow can read it back; storage failures are only logged.
        /// </summary>
        public async Task StoreRegistrationKey(string key)
        {
            try
            {
                await CacheService.Instance.StoreObjectAsync(key, RegistrationKeyCacheKey, CacheDurationInMn.Hour);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Any failure while reading returns an empty string, without logging.
        /// </summary>
        public async Task<string> GetStoredRegistrationKeyAsync()
        {
            try
            {
                return await CacheService.Instance.GetObjectAsync<string>(RegistrationKeyCacheKey);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Caches the pending code registration details for the same duration as the registration
        /// key.
        /// </summary>
        public async Task StoreCodeRequest(CodeRegistrationInfo info)
        {
            try
            {
                await CacheService.Instance.StoreObjectAsync(info, CodeRequestCacheKey, CacheDurationInMn.Hour);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Any read failure is logged and returns null.
        /// </summary>
        public async Task<CodeRegistrationInfo> GetStoredCodeRequestAsync()
        {
            try
            {
                return await CacheService.Instance.GetObjectAsync<CodeRegistrationInfo>(CodeRequestCacheKey);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return null;
            }
        }

        /// <summary>
        /// Removes both the code request and the registration key. Errors are ignored, and if the
        /// first removal throws, the second is not tried.
        /// </summary>
        public async Task ClearCodeRequest()
        {
            try
            {
                await CacheService.Instance.ClearCacheAsync(CodeRequestCacheKey);
                await CacheService.Instance.ClearCacheAsync(RegistrationKeyCacheKey);
            }
            catch
            {
                // Ignore
            }
        }

        /// <summary>
        /// Posts to the same RequestAccess endpoint as RequestAccessAsync, but with the caller's
        /// key and no culture or invitation key.
        /// </summary>
        public Task<EltariaAccessProcessResponse> VerifyOpenEltariaCodeAsync(string userName, string openEltariaKey)
        {
            var request = new EltariaAccessProcessRequest
            {
                Username = userName, 
                OpenEltariaKey = openEltariaKey,
                LoginCallbackScheme = "eltaria", 
            };
            return WebApiHttpClient.Instance.PostAsync<EltariaAccessProcessResponse>("Authentication/RequestAccess", request);
        }

        /// <summary>
        /// Read-through cache for the form customization of a key, stored under the key prefixed
        /// with "openEltariaKey"; for example, key "abc" is cached as "openEltariaKeyabc".
        /// </summary>
        public async Task<AccessFormsCustomizationInfosSdo> GetOpenEltariaInfos(string openEltariaKey)
        {
            var cacheKey = "openEltariaKey" + openEltariaKey;
            try
            {
                var cachedInfos = await CacheService.Instance.GetObjectAsync<AccessFormsCustomizationInfosSdo>(cacheKey);
                if (cachedInfos != null)
                {
                    return cachedInfos;
                }

                var request = new OpenEltariaRequest
                {
                    OpenEltariaKey = openEltariaKey
                };

                var response = await WebApiHttpClient.Instance.PostAsync<Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication.OpenEltariaResponse>("Authentication/GetOpenEltariaInfos", request);

                // Null or unsuccessful responses are not cached, so the next call for the same key
                // goes to the server again.
                if (response == null || !response.Success)
                {
                    return null;
                }

                // Successful results are cached with the CacheDurationInMn.Day duration, so repeat
                // calls within that time skip the network.
                await CacheService.Instance.StoreObjectAsync(response.Infos, cacheKey, CacheDurationInMn.Day);

                return response.Infos;
             }
            catch (Exception ex)
             {
                AppLogger.Instance.TrackException(ex);
                return null;
            }
        }

        /// <summary>
        /// Keeps the email first used for SSO for the short CacheDurationInMn.Five duration;
        /// storage failures are only logged.
        /// </summary>
        public async Task StoreOriginalSsoEmail(string email)
        {
            try
            {
                await CacheService.Instance.StoreObjectAsync(email, OriginalSsoEmailCacheKey, CacheDurationInMn.Five);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// A read failure is logged and returns an empty string.
        /// </summary>
        public async Task<string> GetStoredOriginalSsoEmail()
        {
            try
            {
                return await CacheService.Instance.GetObjectAsync<string>(OriginalSsoEmailCacheKey);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Passes the request straight to the SignUpPolicies endpoint with no catch, so errors
        /// propagate to the caller.
        /// </summary>
        public async Task<GetSignUpPoliciesResponseSdo> GetSignUpPolicies(GetSignUpPoliciesRequestSdo request)
        {
          return await WebApiHttpClient.Instance.PostAsync<GetSignUpPoliciesResponseSdo>("Authentication/SignUpPolicies", request);
        }
    }
}
