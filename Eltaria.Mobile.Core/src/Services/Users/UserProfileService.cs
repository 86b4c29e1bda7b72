/*
 * Wraps the user-profile web API calls and decides whether a user's profile page may be opened.
 * Reads follow a cache-aside pattern: a key is computed under the "UserProfile" root, a cached
 * object is returned unless forceRefresh is set, and otherwise the data is fetched and non-null
 * results are stored for the MidDay duration. RefreshSocialActivityAsync removes the per-filter
 * activity entries, so the next GetMySocialActivityAsync call for any filter goes back to the
 * server. Writes are posted straight through without touching the cache. It also builds the sorted
 * list of display languages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User;
using Eltaria.DataObject.Filtering;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.User.Profile;
using Eltaria.DataObject.UserProfilePost;
using Eltaria.DataObject.WebAPI.ApiRequests.UserProfile;
using Eltaria.DataObject.WebAPI.ApiResponses.UserProfile;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Companies;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Sync;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;
using Eltaria.Mobile.EmbeddedResources;
using static Eltaria.Mobile.EmbeddedResources.User;
using Eltaria.Mobile.Client.Clients;

namespace Eltaria.Mobile.Core.Services.Users;


public class UserProfileService : ServiceBase
{
    private const string RootCacheKey = "UserProfile";
    private const string ActivityKey = "UserSocialActivity";

    static readonly object Instancelock = new();
    private static UserProfileService _instance;

    public static UserProfileService Instance
    {
        get
        {
            // Double-checked locking: the lock is only taken while no instance exists, and the
            // inner check keeps a single instance when threads race.
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new UserProfileService();
                    }
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// A new list is built on every get, so labels follow the current resources each time it is
    /// read.
    /// </summary>
    public List<LanguageSdo> DisplayLanguagesList
    {
        get
        {
            List<LanguageSdo> languageSdos = new()
            {
                GetLanguage("TxtDisplayLanguageEnglish", "en"),
                GetLanguage("TxtDisplayLanguageSpanish", "es"),
                GetLanguage("TxtDisplayLanguageGerman", "de"),
                GetLanguage("TxtDisplayLanguageFrench", "fr"),
                GetLanguage("TxtDisplayLanguageItalian", "it"),
                GetLanguage("TxtDisplayLanguageJapanese", "ja"),
                GetLanguage("TxtDisplayLanguageDutch", "nl"),
                GetLanguage("TxtDisplayLanguageSwedish", "sv"),
                GetLanguage("TxtDisplayLanguagePortuguese", "pt"),
                GetLanguage("TxtDisplayLanguageCzech", "cs"),
                GetLanguage("TxtDisplayLanguageTurkish", "tr"),
                GetLanguage("TxtDisplayLanguageBrazilian", "pt-BR"),
                GetLanguage("TxtDisplayLanguageSlovenian", "sl"),
                GetLanguage("TxtDisplayLanguagePolish", "pl"),
                GetLanguage("TxtDisplayLanguageRomanian", "ro"),
                GetLanguage("TxtDisplayLanguageSlovakian", "sk"),
                GetLanguage("TxtDisplayLanguageIndonesian", "id"),
                GetLanguage("TxtDisplayLanguageHungarian", "hu"),
                GetLanguage("TxtDisplayLanguageChinese", "zh"),
            };
                        
            // OrderBy on strings uses the default comparer, so the order follows the label text
            // rather than the culture codes.
            return languageSdos.OrderBy(l => l.Label)
                .ToList();
        }
    }

    private LanguageSdo GetLanguage(string displayLanguageString, string cultureName)
    {
        // The label is the resource text looked up in the target culture, followed in parentheses
        // by GetString's value for the same key, and CultureName keeps the code.
        return new LanguageSdo()
        {
            Label = $"{GetTranslated(displayLanguageString, new System.Globalization.CultureInfo(cultureName))} ({GetString(displayLanguageString)})",
            CultureName = cultureName
        };
    }

    public async Task<UserSocialActivityPclExtended> GetMySocialActivityAsync(TemporalFilterTypeSdo limit, CancellationToken ct, bool forceRefresh = false)
    {
        // The filter's enum name is part of the key, so each TemporalFilterTypeSdo value is cached
        // separately.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, ActivityKey, limit.ToString());

        if (!forceRefresh)
        {
            var cachedResp = await CacheService.Instance.GetObjectAsync<UserSocialActivityPclExtended>(cacheKey, nameof(GetMySocialActivityAsync));

            if (cachedResp != null)
            {
                return cachedResp;
            }
        }

        // The query parameter is named "limit" through nameof, and its value is the enum name.
        var loadQueryParameters = new List<KeyValuePair<string, string>>
        {
            new(nameof(limit), limit.ToString())
        };

        var resp = await WebApiHttpClient.Instance.GetAsync<UserSocialActivityPclExtended>("/UserProfiles/GetMySocialActivity", ct, loadQueryParameters);

        // Only non-null responses are cached, so an empty result is fetched again on the next
        // call.
        if (resp != null)
            await CacheService.Instance.StoreObjectAsync(resp, cacheKey, CacheDurationInMn.MidDay, nameof(GetMySocialActivityAsync), false);

        return resp;
    }

    public async Task<bool> RefreshSocialActivityAsync()
    {
        // Rebuilds the same keys that GetMySocialActivityAsync uses for every enum value. Errors
        // on one key are swallowed so the rest are still cleared, and the method returns true in
        // every case.
        foreach (var limit in (TemporalFilterTypeSdo[])Enum.GetValues(typeof(TemporalFilterTypeSdo)))
        {
            try
            {
                await CacheService.Instance.ClearCacheAsync(CacheService.Instance.ComputeCacheKey(RootCacheKey, ActivityKey, limit.ToString()));
            }
            catch (Exception)
            {
            }
        }

        return true;
    }

    public Task<bool> SetUserProfileMailPreferencesAsync(UserProfileMailPreferencesSdo userProfileMailPreferences)
    {
        return WebApiHttpClient.Instance.PostAsync<bool>("/UserProfiles/UserMailPreferences", userProfileMailPreferences);
    }

    public async Task<bool> SaveUserProfileSettingsAsync(SaveUserSettingsRequest saveUserSettingsRequest, CancellationToken ct)
    {
        ControllerResponsePcl resp = await WebApiHttpClient.Instance.PostAsync<SaveUserSettingsResponse>("/UserProfiles/SaveUserSettings", saveUserSettingsRequest);

        // The server's Success flag is the method's result.
        return resp.Success;
    }

    public async Task<ICollection<SocialNetworkConnectionSdo>> GetUserNetworkConnections(CancellationToken ct, bool forceRefresh = false)
    {
        // The key is only the root plus the method name, so there is one shared cached entry for
        // this data.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetUserNetworkConnections));

        if (!forceRefresh)
        {
            var cachedResp = await CacheService.Instance.GetObjectAsync<ICollection<SocialNetworkConnectionSdo>>(cacheKey, nameof(GetUserNetworkConnections));

            if (cachedResp != null)
            {
                return cachedResp;
            }
        }

        var networkConnections = await WebApiHttpClient.Instance.GetAsync<ICollection<SocialNetworkConnectionSdo>>("/UserProfiles/GetUserAccounts", ct);

        if (networkConnections != null)
            await CacheService.Instance.StoreObjectAsync(networkConnections, cacheKey, CacheDurationInMn.MidDay, nameof(GetUserNetworkConnections), false);

        return networkConnections;
    }

    public Task<SendPhoneValidationResponse> SendPhoneValidation(SendPhoneValidationRequest request)
    {
        return WebApiHttpClient.Instance.PostAsync<SendPhoneValidationResponse>("/UserProfiles/SendPhoneValidation", request);
    }

    public Task<ControllerResponsePcl> ConfirmPhoneNumber(ConfirmPhoneRequest request)
    {
        return WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>("/UserProfiles/ConfirmPhoneNumber", request);
    }

    public Task<SaveUserSettingsResponse> SaveUserPhone(SavePhoneRequest request)
    {
        return WebApiHttpClient.Instance.PostAsync<SaveUserSettingsResponse>("/UserProfiles/SaveUserPhone", request);
    }

    public Task ShowUserProfile(Guid? userId)
    {
        try
        {
            // A missing or empty id does nothing.
            if (!userId.HasValue || userId.Value == Guid.Empty)
            {
                return Task.CompletedTask;
            }

            // The comparison with false treats missing company parameters (null) as enabled. When
            // pages are explicitly disabled, only the current user's own profile may open.
            if (EltariaApp.Instance.CurrentCompanyParameters?.IsUserDetailPageEnabled == false && userId.Value != EltariaApp.Instance.CurrentUserProfile.User.Id)
            {
                return Task.CompletedTask;
            }
            
            return NavigationService.Instance.Navigate<NewUserProfileViewModel, NewUserProfileViewModel.Navigation>(new NewUserProfileViewModel.Navigation { UserId = userId });
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
            return Task.CompletedTask;
        }
    }
    
    public async Task<ControllerResponsePcl> SaveMarkReadPost(SaveMarkReadPostRequest request)
    {
        // Posts the request and returns the server's response.
        return await WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>("/UserProfiles/SaveMarkReadPost", request);
    }
}
