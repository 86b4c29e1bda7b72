/*
 * Loads, applies and caches the signed-in user's company context for the mobile app, and switches
 * the user to another company. LoadUserContext and ChangeCompany both go through
 * LoadCompanyContext, which awaits an observable that posts to /Users/loadusercontext, wraps the
 * reply and hands cached or fresh results to UpdateUserContextResult. That handler runs
 * UpdateContextAfterResult, which copies the response into EltariaApp, PreferencesService and
 * several service singletons, then refreshes the iOS share-extension settings. State shared
 * between calls lives in the singleton: the cache key, the loaded user detail and the
 * _contextApplied flag that turns the callbacks' outcome into LoadCompanyContext's return value.
 * UpdateUserContext writes the current EltariaApp values back into the same cache entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http.Headers;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.DataObject.User.DetailPage;
using Eltaria.DataObject.WebAPI.ApiRequests.UserProfile;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Builders.Http;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.IosExtension;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Resilience;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Companies;
using Eltaria.Mobile.Core.Services.Error;
using Eltaria.Mobile.Core.Services.Menu;
using Eltaria.Mobile.Core.Services.MobileApp;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.Security;
using Eltaria.Mobile.Core.Services.Security.Certificates;
using Eltaria.Mobile.Core.Services.SecureStorage;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.Services.WoF;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Theme.Resources.Languages;

namespace Eltaria.Mobile.Core.Services.Context
{
    /// <summary>
    /// Used through the Instance singleton, whose fields below hold state shared by every caller of
    /// that instance.
    /// </summary>
    public class UserContextService
    {
        /// <summary>
        /// Built once when the instance is created. The two constants below are compile-time
        /// values, so using them before their declaration is valid. The cache read and the cache
        /// write both use this key, so they address the same entry.
        /// </summary>
        private readonly string _userContextCacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, UserContextKey);
        private const string RootCacheKey = "UserContext";

        private const string UserContextKey = "Context";

        #region Singleton

        /// <summary>
        /// Fires the first time the singleton is accessed
        /// if you need a specific type it may be better to
        /// fire directly in the call :
        /// UserContextService.Instance.XXX(...)
        /// rather than in this generic property
        /// </summary>
        public static UserContextService Instance
        {
            get
            {
                // Every access takes the lock, so two threads that reach Instance first at the
                // same moment still get one shared instance.
                lock (Instancelock)
                {
                    return _instance != null ? _instance : _instance = new UserContextService();
                }
            }
        }

        private static UserContextService? _instance;
        private static readonly object Instancelock = new object();

        #endregion

        /// <summary>
        /// Filled by UpdateContextAfterResult before UpdateEltariaAppInstance runs, which reads it
        /// to derive WallReadStateEnabled. It holds whatever the last detail request returned, null
        /// included.
        /// </summary>
        private Eltaria.DataObject.User.DetailPage.UserDetailPageSdo _userDetail;
        /// <summary>
        /// Reset by LoadCompanyContext and ORed by UpdateUserContextResult, so it is true once any
        /// result callback of the current load has applied a context.
        /// </summary>
        private bool _contextApplied;

        /// <summary>
        /// Within this class it is raised and lowered only by ChangeCompany, and every
        /// non-exception return path of that method lowers it again.
        /// </summary>
        public bool DisableForegroundLoadUserContext { get; set; }

        /// <summary>
        /// Each section's enum value is formatted with "D" as its number, and the numbers are
        /// joined with hyphens, so two sections valued 1 and 2 would give "1-2". The string is
        /// recomputed on each read and passed to GetUserDetailAsync.
        /// </summary>
        public string UserDetailSectionsToLoad =>
            string.Join("-",
                UserDetailPageSectionKeySdo.ProfileSettings.ToString("D"),
                UserDetailPageSectionKeySdo.General.ToString("D"),
                UserDetailPageSectionKeySdo.Bio.ToString("D"),
                UserDetailPageSectionKeySdo.Contact.ToString("D"),
                UserDetailPageSectionKeySdo.Communities.ToString("D"),
                UserDetailPageSectionKeySdo.Badge.ToString("D"),
                UserDetailPageSectionKeySdo.Skills.ToString("D"));

        public async Task<bool> ChangeCompany(Company company) //silent re-login
        {
            // Cancel all pending tasks, the environment will change
            DisableForegroundLoadUserContext = true;
            // The flag is raised before cancelling so that no foreground context load starts while
            // the environment is being swapped. It is reset once LoadCompanyContext has run.
            // The early returns on a failed cache clear, ChangeOrg or token request reset it too.
            await TaskDispatcher.Instance.CancelAll();

            // Clear All cache
            var cacheCleared = await CacheService.Instance.ClearAllCachesAsync();

            // Clear user Session : from now on we will compute neednewsession as if no user (we did not clear the front token, the back compute it => neededNewSession stilltrue)
            if (cacheCleared)
            {
                // Runs only when the caches were cleared. cacheCleared is reused to carry the
                // server's answer, so a false from either step leads to the return below.
                cacheCleared = await WebApiHttpClient.Instance.PostAsync<bool>("/UserProfiles/ChangeOrg",
                    company.Id);
            }

            // On this path the caches are already cleared, while the auth token and current
            // company are still the old ones.
            if (!cacheCleared)
            {
                DisableForegroundLoadUserContext = false;
                return false;
            }

            //Request new token
            var headers = new List<KeyValuePair<string, string>>
            {
                new("newCompanyId", company.Id.ToString())
            };

            // The newCompanyId header names the target company. CancellationToken.None means no
            // token can cancel this request.
            var token = await WebApiHttpClient.Instance.GetAsync<MobileToken>("/Users/newToken",
                CancellationToken.None, headers);
            // Nothing has been swapped yet, so returning here leaves the previous token and
            // company in place.
            if (token == null)
            {
                DisableForegroundLoadUserContext = false;
                return false;
            }

            // Disconnect from current company SignalR
            EltariaMvxMessenger.Instance.Publish(new SignalRConnectOrder(this, SignalRConnectOrderType.Disconnect, false));

            // Set new auth token
            EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = token;
            // The new token is stored both in memory on the API payload and in secure storage.
            await SecureStorageService.Instance.SetEltariaAuthToken(token);

            // Set new current company
            EltariaApp.Instance.CurrentCompany = company;
            EltariaApp.Instance.CurrentCompanySupportMail = company.SupportEmail;
            // The security context points at the new company and token before the reload below
            // sends any request. The SignalR disconnect above pairs with the Connect order that
            // LoadCompanyContext publishes once a company and user are set.
            EltariaApiSecurity.Instance.UpdateContext(company.Id, token);
            
            // Clear RootViewModel Live Header (feeds) to permit RootView to initialize correctly all ViewModels
            if (MvvmCross.Mvx.IoCProvider.TryResolve<RootViewModel>(out var rootViewModel) && rootViewModel.LiveHeader != null)
                rootViewModel.LiveHeader = null;

            // Load new user contexte and create new user Session, set the cookie
            if (! await LoadCompanyContext(company.Id, GetRequestReturnMode.LazyCache))
            {
                // Reached when no result callback applied a context. At this point the token and
                // company have already been switched to the new ones.
                DisableForegroundLoadUserContext = false;
                return false;
            }
            
            DisableForegroundLoadUserContext = false;
            // The player is cleared only on success; the failure paths leave it untouched.
            XService.Instance.GlobalPlayerClient.ClearPlayer();
            return true;
        }

        /// <summary>
        /// The cached response is rebuilt from the five EltariaApp values below. Its other fields,
        /// such as MenuEntries, IntegrityPolicy and UserCompanies, keep their defaults in the
        /// stored copy.
        /// </summary>
        public async Task UpdateUserContext()
        {
            // This is not a server response: the five values are whatever EltariaApp holds right
            // now, so the snapshot is only as current as those values.
            var innerUserContext = new UserContextResponse()
            {
                CurrentUserProfile = EltariaApp.Instance.CurrentUserProfile,
                UserSocialConnectionsStatus = EltariaApp.Instance.UserSocialConnectionsStatus,
                CurrentCompany = EltariaApp.Instance.CurrentCompany,
                CurrentCompanyParameters = EltariaApp.Instance.CurrentCompanyParameters,
                UserProfilePictures = EltariaApp.Instance.UserProfilePictures
            };
            // We need to adjust the media upload size values because backend will send 0 and view models need these values to alerts when max upload size is reached
            if (innerUserContext?.CurrentCompanyParameters?.FeaturesConfigurations != null)
            {
                // A null or zero value becomes 20 * 1024 * 1000 = 20,480,000. The image size below
                // gets the same default, and any positive value is kept as sent.
                if (innerUserContext.CurrentCompanyParameters.FeaturesConfigurations.ChatDocumentMaxUploadSize == null ||
                    innerUserContext.CurrentCompanyParameters.FeaturesConfigurations.ChatDocumentMaxUploadSize == 0)
                    innerUserContext.CurrentCompanyParameters.FeaturesConfigurations.ChatDocumentMaxUploadSize = 20 * 1024 * 1000;
                if (innerUserContext.CurrentCompanyParameters.FeaturesConfigurations.MobileImageMaxUploadSize == null ||
                    innerUserContext.CurrentCompanyParameters.FeaturesConfigurations.MobileImageMaxUploadSize == 0)
                    innerUserContext.CurrentCompanyParameters.FeaturesConfigurations.MobileImageMaxUploadSize = 20 * 1024 * 1000;
                // A missing or zero participant limit becomes 50.
                if (innerUserContext.CurrentCompanyParameters.FeaturesConfigurations.ChatMaxParticipantsPerRoom == null ||
                    innerUserContext.CurrentCompanyParameters.FeaturesConfigurations.ChatMaxParticipantsPerRoom == 0)
                    innerUserContext.CurrentCompanyParameters.FeaturesConfigurations.ChatMaxParticipantsPerRoom = 50;
                // A missing or zero video size becomes int.MaxValue, 2,147,483,647.
                if (innerUserContext.CurrentCompanyParameters.FeaturesConfigurations.MobileVideoMaxUploadSize == null ||
                    innerUserContext.CurrentCompanyParameters.FeaturesConfigurations.MobileVideoMaxUploadSize == 0)
                    innerUserContext.CurrentCompanyParameters.FeaturesConfigurations.MobileVideoMaxUploadSize = int.MaxValue;
            }
            // FromCache is false because the snapshot comes from live app state.
            // StoreUserContextInCache stores only the inner response, so this flag is not kept in
            // the cache.
            await StoreUserContextInCache(new UserContextResponseExtended()
            {
                UserContextResponse = innerUserContext,
                FromCache = false
            });
        }

        public async Task<bool> LoadUserContext(GetRequestReturnMode returnMode = GetRequestReturnMode.Both,
            Guid companyId = new Guid())
        {
            try
            {
                // The default companyId is Guid.Empty. It is replaced by the current company's Id
                // only when one is set, so with no current company Guid.Empty is sent as
                // RequestedCompanyId.
                if (
                    EltariaApp.Instance.CurrentCompany != null &&
                    companyId == Guid.Empty)
                {
                    companyId = EltariaApp.Instance.CurrentCompany.Id;
                }

                // The security context is updated with the resolved id before the load request is
                // built.
                EltariaApiSecurity.Instance.UpdateContext(companyId);

                if (!await LoadCompanyContext(companyId, returnMode))
                    return false;

                return true;
            }
            catch (Exception e)
            {
                // Any exception from the load, including one raised while awaiting the observable,
                // is logged and reported as false.
                AppLogger.Instance.TrackException(e);
                return false;
            }
        }

        /// <summary>
        /// LazyCache waits for the last value before the sequence completes. Every other mode
        /// resumes on the first value. The emitted value is never inspected: this returns true
        /// only when a result callback applied a context, from the cache or the API.
        /// </summary>
        private async Task<bool> LoadCompanyContext(Guid companyId, GetRequestReturnMode returnMode = GetRequestReturnMode.Both)
        {
            // Reset first because UpdateUserContextResult only ORs into it. Without this reset,
            // success from an earlier load would carry over into this result.
            _contextApplied = false;
            // Awaiting the Rx operator subscribes to the observable, and that subscription
            // triggers the request and the cache callbacks. FirstOrDefaultAsync and
            // LastOrDefaultAsync yield default instead of failing when nothing is emitted.
            if (returnMode == GetRequestReturnMode.LazyCache)
                await ObservableLoadUserContext(companyId, returnMode).LastOrDefaultAsync();
            else
                await ObservableLoadUserContext(companyId, returnMode).FirstOrDefaultAsync();

            // These orders depend on EltariaApp state, not on _contextApplied. They are published
            // whenever a company and user are set, including values left over from before this
            // load.
            if (EltariaApp.Instance.CurrentCompany != null && EltariaApp.Instance.CurrentUserProfile?.User != null)
            {
                EltariaMvxMessenger.Instance.Publish(new SignalRConnectOrder(this, SignalRConnectOrderType.Connect,
                    false));

                EltariaMvxMessenger.Instance.Publish(new NotificationHubService.NotificationHubConnectOrder(this,
                    NotificationHubService.NotificationHubConnectOrderType.Register));
            }

            return _contextApplied;
        }

        /// <summary>
        /// Applies one context to app state in a fixed order and returns whether it did so.
        /// Exceptions are logged and turned into false.
        /// </summary>
        private async Task<bool> UpdateContextAfterResult(UserContextResponseExtended context)
        {
            try
            {
                // The logger is tagged with the current authentication id, or left untagged when
                // there is no token, before the context itself is checked.
                if (EltariaApiSecurity.Instance.CurrentApiPayload?.AuthToken != null)
                    AppLogger.Instance.UpdateContext(EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.AuthenticationId);
                else
                    AppLogger.Instance.UpdateContext(null);

                // With no context the iOS extension gets no settings, because UpdateIosExtension
                // assigns null whenever haveContext is false.
                if (context == null || context.UserContextResponse == null)
                {
                    await UpdateIosExtension(false, null);
                    return false;
                }

                // Profile and company are set first because the detail request below reads the
                // user id from EltariaApp, and UpdateIosExtension later reads both.
                EltariaApp.Instance.CurrentUserProfile = context.UserContextResponse.CurrentUserProfile;
                EltariaApp.Instance.CurrentCompany = context.UserContextResponse.CurrentCompany;

                // Load UserDetail that need to be available for context UpdateWidgets (PreferencesService.Instance.WallReadStateEnabled need UserDetail)
                _userDetail = await UserService.Instance.GetUserDetailAsync(EltariaApp.Instance.CurrentUserProfile.User.Id, UserDetailSectionsToLoad, CancellationToken.None, false);

                // Update all services that needs
                await UpdateContextServices(context);

                // Runs after UpdateContextServices and after _userDetail is loaded, since it reads
                // _userDetail for WallReadStateEnabled. It logs its own exceptions, so a failure
                // inside it still lets this method return true.
                UpdateEltariaAppInstance(context);

                // Must follow UpdateEltariaAppInstance. UpdateIosExtension reads
                // CurrentCompanyParameters, which that method sets, and the privacy settings that
                // UpdateContextServices stored.
                await UpdateUgcSettingsForIOSExtension();

                // Called last, once every store above holds the new context.
                if (context != null)
                    XService.Instance.ContextUpdater.OnContextUpdated();

                return true;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return false;
            }
        }

        /// <summary>
        /// Copies response fields into EltariaApp and PreferencesService. Where a branch below has
        /// no else, values absent from the response keep their previous state.
        /// </summary>
        private void UpdateEltariaAppInstance(UserContextResponseExtended context)
        {
            try
            {
                if (context.UserContextResponse == null)
                {
                    return;
                }

                // Both are assigned even when null, replacing earlier values.
                EltariaApp.Instance.UserSocialConnectionsStatus = context.UserContextResponse.UserSocialConnectionsStatus;
                EltariaApp.Instance.UserProfilePictures = context.UserContextResponse.UserProfilePictures;

                if (context.UserContextResponse.CurrentCompany != null)
                {
                    // The last company id, permalink and support mail are updated only when the
                    // response carries a company.
                    PreferencesService.Instance.LastCompanyId = context.UserContextResponse.CurrentCompany.Id;
                    PreferencesService.Instance.LastPermalink = context.UserContextResponse.CurrentCompany.Permalink;
                    EltariaApp.Instance.CurrentCompanySupportMail = context.UserContextResponse.CurrentCompany.SupportEmail;
                }

                if (context.UserContextResponse.CurrentUserProfile?.User != null)
                {
                    PreferencesService.Instance.LastUserId = context.UserContextResponse.CurrentUserProfile.User.Id;
                }
                
                // Assigned even when null. The else branch below then falls back to false for
                // kudos and wall v2, while ForceEdgeBrowser and WallReadStateEnabled keep their
                // earlier values.
                EltariaApp.Instance.CurrentCompanyParameters = context.UserContextResponse.CurrentCompanyParameters;

                if (context.UserContextResponse.CurrentCompanyParameters != null)
                {
                    EltariaApp.Instance.IsKudosSingleRecipientMode = context.UserContextResponse.CurrentCompanyParameters.IsKudosSingleRecipientMode;
                    // Wall v2 is on when either the local preference or the company's
                    // ForceWalAndPostV2 is set; for example, preference false and force true gives
                    // true.
                    EltariaApp.Instance.IsWallV2Enabled = PreferencesService.Instance.WallV2Enabled || context.UserContextResponse.CurrentCompanyParameters.ForceWalAndPostV2;
                    EltariaApp.Instance.ForceEdgeBrowser = context.UserContextResponse.CurrentCompanyParameters.ForceEdgeBrowser;
                    // True only when the user detail loaded with ProfileSettings whose
                    // MarkReadPost is set. A missing detail or missing settings gives false.
                    PreferencesService.Instance.WallReadStateEnabled = _userDetail != null
                                                                       && _userDetail.ProfileSettings != null
                                                                       && _userDetail.ProfileSettings.MarkReadPost;
                }
                else
                {
                    EltariaApp.Instance.IsKudosSingleRecipientMode = false;
                    EltariaApp.Instance.IsWallV2Enabled = false;
                }

                // A new list each time, so tags from an earlier context never accumulate. User
                // tags are added first, then user-company tags.
                EltariaApp.Instance.NotificationHubTags = new List<string>();

                if (context.UserContextResponse.CurrentUserProfile != null)
                {
                    if (context.UserContextResponse.CurrentUserProfile.User?.UserNotificationTags != null)
                    {
                        var notificationTags = context.UserContextResponse.CurrentUserProfile.User.UserNotificationTags;
                        EltariaApp.Instance.NotificationHubTags.AddRange(notificationTags);
                    }

                    // Read from EltariaApp instead of the context. UpdateContextAfterResult has
                    // already set it to this context's profile.
                    var userCompanyNotificationTags = EltariaApp.Instance.CurrentUserProfile.UserCompanyNotificationTags;
                    if (userCompanyNotificationTags != null)
                    {
                        EltariaApp.Instance.NotificationHubTags.AddRange(userCompanyNotificationTags);
                    }
                }

                // The leaderboard values are overwritten only when the company sends a display
                // config; otherwise the earlier values stay.
                if (context.UserContextResponse.CurrentCompanyParameters?.LeaderboardDisplayConfig != null)
                {
                    EltariaApp.Instance.ShowLeaderboard = context.UserContextResponse.CurrentCompanyParameters.LeaderboardDisplayConfig.DisplayLeaderboard;
                    EltariaApp.Instance.ShowUserSummary = context.UserContextResponse.CurrentCompanyParameters.LeaderboardDisplayConfig.DisplaySummary;
                    EltariaApp.Instance.ShowRank = context.UserContextResponse.CurrentCompanyParameters.LeaderboardDisplayConfig.DisplayRank;
                    EltariaApp.Instance.ShowPoints = context.UserContextResponse.CurrentCompanyParameters.LeaderboardDisplayConfig.DisplayPoints;
                    EltariaApp.Instance.GroupId = context.UserContextResponse.CurrentCompanyParameters.LeaderboardDisplayConfig.GroupId;
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// Pushes parts of the response into other services in the order below. Returns without any
        /// change when there is no response.
        /// </summary>
        private async Task UpdateContextServices(UserContextResponseExtended context)
        {
            if (context?.UserContextResponse == null)
                return;

            MenuService.Instance.SetManagedMenuEntries(context.UserContextResponse.MenuEntries);
            SecurityService.Instance.CurrentIntegrityPolicy = context.UserContextResponse.IntegrityPolicy;
            await CompanyService.Instance.SetUserCompanies(context.UserContextResponse.UserCompanies);

            await WallOfFameService.Instance.SetWofSummary(context.UserContextResponse.WallOfFameDataSummary);

            // A null company passes null privacy settings on. UpdateIosExtension later reads these
            // settings through ApplicationContextService.
            await ApplicationContextService.Instance.UpdatePrivacySettings(
                context.UserContextResponse.CurrentCompany?.CompanyPrivacySettings);

            await MobileApplicationService.Instance.SetRedirectInfos(
                context.UserContextResponse.RedirectToMobileAppInfos);

            // The argument is true for a fresh API result and false for a cached one.
            await CustomThemeService.Instance.LoadMobileThemeAsync(!context.FromCache);
            
            if (context.UserContextResponse.CurrentCompanyParameters?.LeaderboardDisplayConfig != null)
            {
                EltariaApp.Instance.ShowLeaderboard = context.UserContextResponse.CurrentCompanyParameters.LeaderboardDisplayConfig.DisplayLeaderboard;
                EltariaApp.Instance.ShowUserSummary = context.UserContextResponse.CurrentCompanyParameters.LeaderboardDisplayConfig.DisplaySummary;
                EltariaApp.Instance.ShowRank = context.UserContextResponse.CurrentCompanyParameters.LeaderboardDisplayConfig.DisplayRank;
                EltariaApp.Instance.ShowPoints = context.UserContextResponse.CurrentCompanyParameters.LeaderboardDisplayConfig.DisplayPoints;
                EltariaApp.Instance.GroupId = context.UserContextResponse.CurrentCompanyParameters.LeaderboardDisplayConfig.GroupId;
            }

            // Update user timezone inside our database if needed
            var clientTimezone = TimeZoneInfo.Local;
            // Compares the profile's IANA timezone id with TimeZoneInfo.Local.Id. A missing
            // profile or user gives null, which differs from any id, so the server is updated then
            // too. For example, a stored "Europe/Paris" on a device in "America/New_York" sends
            // "America/New_York". Contexts read from the cache take this path as well.
            if (context.UserContextResponse.CurrentUserProfile?.User?.IanaTimezone != clientTimezone.Id)
            {
                await UserService.Instance.SetTimezone(new SetUserTimezoneRequest
                {
                    Timezone = clientTimezone.Id
                });
            }
        }

        /// <summary>
        /// Runs only on iOS. When the profile can submit content it fetches content-creation infos
        /// and passes them on. Otherwise, or when the fetch fails, it passes null, which leaves the
        /// extension with no settings.
        /// </summary>
        private async Task UpdateUgcSettingsForIOSExtension()
        {
            if (!EltariaApp.Instance.CurrentDevice.IsIos)
                return;

            if (EltariaApp.Instance.CurrentUserProfile != null && EltariaApp.Instance.CurrentUserProfile.CanSubmitContent)
            {
                try
                {
                    // A failed fetch is logged and then handled like a user who cannot submit
                    // content.
                    CreateContentInfosSdo creationContent = await
                        UserService.Instance.GetCreateContentInfos(CancellationToken.None);
                    await UpdateIosExtension(true, creationContent);
                }
                catch (Exception e)
                {
                    AppLogger.Instance.TrackException(e);
                    await UpdateIosExtension(true, null);
                }
            }
            else
            {
                await UpdateIosExtension(true, null);
            }
        }

        /// <summary>
        /// Static because it only touches singletons. UpdateContextAfterResult also calls it with
        /// haveContext false when there is no context.
        /// </summary>
        private static async Task UpdateIosExtension(bool haveContext, CreateContentInfosSdo creationContext)
        {
            if (!EltariaApp.Instance.CurrentDevice.IsIos)
                return;

            IosExtensionSettings extensionSettings = null;
            // Settings are built only when both a context and creation infos exist. In every other
            // case null is assigned to SharedValues, clearing whatever was there before.
            if (haveContext && creationContext != null)
                extensionSettings = new IosExtensionSettings
                {
                    AuthToken = EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken,
                    CanSubmitContent = EltariaApp.Instance.CurrentUserProfile.CanSubmitContent,
                    UserId = EltariaApp.Instance.CurrentUserProfile.User.Id,
                    CompanyId = EltariaApp.Instance.CurrentUserProfile.User.CompanyId,
                    CompanyName = EltariaApp.Instance.CurrentCompany.Name,
                    UgcShareModel = EltariaApp.Instance.CurrentCompany.UgcShareMode,
                    ContentCreationContext = creationContext,
                    CanCreateUgcGif = EltariaApp.Instance.CurrentCompanyParameters.CanSubmitGifUgc,
                    IsChatEnabled = EltariaApp.Instance.CurrentCompanyParameters.IsChatEnabled,
                    Permalink = EltariaApp.Instance.CurrentCompany.Permalink,
                    DarkMode = EltariaApp.Instance.IsInDarkMode,
                    DaysBeforeEndDateUserContent = await
                        ApplicationContextService.Instance.GetCompanyPrivacyIntSetting(
                            DataObject.PrivacySettings.PrivacySettingNameSdo.DaysBeforeEndDateUserContent),
                    IsUserPostArchivingEnabled = await
                        ApplicationContextService.Instance.GetCompanyPrivacyBoolSetting(
                            DataObject.PrivacySettings.PrivacySettingNameSdo.IsUserPostArchivingEnabled),
                    IsPrivateChatEnabled = EltariaApp.Instance.CurrentCompanyParameters.IsPrivateChatEnabled
                };

            XService.Instance.ExtensionManager.SharedValues = extensionSettings;
        }


        /// <summary>
        /// Wraps each API response as a non-cached UserContextResponseExtended and hands it to
        /// WithCache, together with the cache read, the cache write and the result handlers.
        /// returnMode is passed straight through.
        /// </summary>
        private IObservable<UserContextResponseExtended> ObservableLoadUserContext(Guid companyId,
            GetRequestReturnMode returnMode = GetRequestReturnMode.Both)
        {
            var request = new UserContextRequest()
            {
                RequestedCompanyId = companyId
            };

            try
            {
                // Both result callbacks are UpdateUserContextResult, so whichever one WithCache
                // calls applies the context the same way and feeds _contextApplied.
                return WebApiHttpClient.Instance
                    .ObservablePost<UserContextResponse>("/Users/loadusercontext", request)
                    .Select(r =>
                        new UserContextResponseExtended()
                        {
                            FromCache = false,
                            UserContextResponse = r
                        })
                    .WithCache("Store - /Users/loadusercontext", ct => LoadUserContextFromCache(),
                        (innerCt, context) => StoreUserContextInCache(context),
                        context => UpdateUserContextResult(context), context => UpdateUserContextResult(context)
                        , returnMode: returnMode);
            }
            catch (Exception e)
            {
                // Only exceptions thrown while the pipeline is being composed land here. Errors
                // raised after subscription travel through the observable instead.
                AppLogger.Instance.TrackException(e);

                // Something broke. Return context from Cache
                return Observable.Create<UserContextResponseExtended>(async observer =>
                {
                    await LoadUserContextFromCache();
                });
            }
        }

        /// <summary>
        /// Wraps a cached response with FromCache true so UpdateContextServices can tell it apart
        /// from a fresh one. Returns null when the key holds nothing.
        /// </summary>
        private async Task<UserContextResponseExtended> LoadUserContextFromCache()
        {
            var userContext =
                await CacheService.Instance.GetObjectAsync<UserContextResponse>(_userContextCacheKey,
                    nameof(LoadUserContextFromCache));
            if (userContext != null)
                return new UserContextResponseExtended
                {
                    UserContextResponse = userContext,
                    FromCache = true
                };
            return null;
        }

        private Task StoreUserContextInCache(UserContextResponseExtended userContext)
        {
            // Skips null wrappers and responses that IsNotSuccess reports, so a failed response
            // never replaces the cached one.
            if (userContext == null || userContext.UserContextResponse.IsNotSuccess())
                return Task.CompletedTask;

            return CacheService.Instance.StoreObjectAsync(userContext.UserContextResponse, _userContextCacheKey, CacheDurationInMn.None);
        }

        private async Task UpdateUserContextResult(UserContextResponseExtended userContext)
        {
            // Uses |= so one successful callback keeps the flag true even if a later one fails.
            // LoadCompanyContext reads the flag after its await.
            _contextApplied |= await UpdateContextAfterResult(userContext);
        }
    }
}
