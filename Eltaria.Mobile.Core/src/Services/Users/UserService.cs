/*
 * A process-wide service for user data, where each method makes one web API request through
 * WebApiHttpClient.Instance and some also read from or write to CacheService.Instance. Most
 * getters read the cache first: they build a key from RootCacheKey, the method name and the
 * arguments, and return a cached hit unless forceRefresh is set or the return mode says otherwise.
 * On a miss, a null response or a response without Success leads to a null return, and any other
 * result is stored for a set duration. The GDPR, company and timezone calls pass the client's Task
 * straight through without caching. Several methods catch exceptions, log them through AppLogger,
 * and return null or false instead of throwing.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users.Context;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.UserGroups;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.Yammer;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.ForgottenPassword;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Post.Detail;
using Eltaria.DataObject.SocialAccount;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.User.DetailPage;
using Eltaria.DataObject.User.DetailPage.Sections.UserFeed;
using Eltaria.DataObject.User.Gdpr;
using Eltaria.DataObject.UserGroup;
using Eltaria.DataObject.WebAPI.ApiRequests.UserProfile;
using Eltaria.DataObject.WebAPI.ApiResponses.GdprRequest;
using Eltaria.DataObject.WebAPI.ApiResponses.Post.Detail;
using Eltaria.DataObject.WebAPI.ApiResponses.User;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Context;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.Users
{
  internal class UserService : ServiceBase
  {
    /// <summary>
    /// First segment of every cache key built in this class. This keeps user entries apart from
    /// keys that other services compute through the same CacheService.
    /// </summary>
    private const string RootCacheKey = "User";
    /// <summary>
    /// Shared by CurrentUserContentLanguages and ClearUserContentLanguagesCache, so the clear call
    /// evicts exactly the entry that the getter fills.
    /// </summary>
    private const string LanguageContextKey = "CurrentContentLanguage";
    private const string MailPreferencesKey = "CurrentMailPreferences";
    private const string CreationContextCacheKey = "CreationContext";
    private const string LeaderBoardGroupsCacheKey = "LeaderBoardGroups";
    private const string RecommandedContentCacheKey = "RecommandedContent";

    /// <summary>
    /// Created lazily by Instance with double-checked locking: the unlocked null test avoids taking
    /// the lock once the instance exists, and the second test inside the lock stops two racing
    /// threads from both creating one.
    /// </summary>
    private static UserService _instance;
    public static UserService Instance
    {
      get
      {
        if (_instance == null)
        {
          lock (Instancelock)
          {
            if (_instance == null)
            {
              _instance = new UserService();
            }
          }
        }
        return _instance;
      }
    }

    /// <summary>
    /// A static field initializer, so it is set before any static member such as Instance first
    /// runs, even though it is declared after Instance.
    /// </summary>
    private static readonly object Instancelock = new object();
    /// <summary>
    /// The constructor is public, so an instance made directly is separate from Instance. Both
    /// still share the same cache and HTTP client singletons.
    /// </summary>
    public UserService()
    {
    }

    public async Task<UserDetailPageSdo> GetUserDetailAsync(Guid userId, string sections, CancellationToken ct, bool forceRefresh = false)
    {
      // Both userId and the raw sections string go into the key, so each distinct sections request
      // is cached separately.
      string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetUserDetailAsync", userId.ToString(), sections);
      if (!forceRefresh)
      {
        UserDetailPageSdo cachedValue = await CacheService.Instance.GetObjectAsync<UserDetailPageSdo>(cacheKey);
        if (cachedValue != null)
        {
          return cachedValue;
        }
      }

      // The sections string is placed into the URL path as given.
      UserDetailPageResponcePcl response = await WebApiHttpClient.Instance.GetAsync<UserDetailPageResponcePcl>($"/Users/{userId}/detail/{sections}", ct);
      if (response == null || !response.Success)
      {
        return null;
      }

      // The null-conditional chain skips the filtering when the page, the section or its item list
      // is missing.
      if (response.UserDetailPage?.SectionListSocialAccounts?.Items != null)
      {
        if (response.UserDetailPage.SectionListSocialAccounts.Items.Any())
        {
          // FirstOrDefault followed by Remove takes out only the first Slack account. If the
          // server sends two, the second one stays in the list.
          var slackAccount = response.UserDetailPage.SectionListSocialAccounts.Items.FirstOrDefault(s => s.SocialNetworkNameSdo == SocialNetworkNameSdo.slack);
          if (slackAccount != null)
          {
            response.UserDetailPage.SectionListSocialAccounts.Items.Remove(slackAccount);
          }

          var yammerAccount = response.UserDetailPage.SectionListSocialAccounts.Items.FirstOrDefault(s => s.SocialNetworkNameSdo == SocialNetworkNameSdo.yammer);
          if (yammerAccount != null)
          {
            response.UserDetailPage.SectionListSocialAccounts.Items.Remove(yammerAccount);
          }
        }
      }

      // Stored after the Slack and Yammer entries are removed, so a later cache hit returns the
      // already filtered list for a quarter-hour duration.
      await CacheService.Instance.StoreObjectAsync(response.UserDetailPage, cacheKey, Cache.CacheDurationInMn.QuartH);
      return response.UserDetailPage;
    }

    public async Task<UserFeedDataSdo> GetUserFeedAsync(Guid userId, UserFeedItemTypeSdo? itemType, bool onlyPictures, string continuationToken, CancellationToken ct, bool forceRefresh = false)
    {
      // All three query values plus the user id are joined with no separator to form the key
      // input. For example, itemType null, onlyPictures false and token "abc" give "Falseabc"
      // followed by the Guid.
      string hashParams = string.Empty;

      var queryParams = new List<KeyValuePair<string, string>>
    {
        new KeyValuePair<string, string>("itemType", itemType?.ToString()),
        new KeyValuePair<string, string>("onlyPictures", onlyPictures.ToString()),
        new KeyValuePair<string, string>("continuationToken", continuationToken)
    };

      foreach (var param in queryParams)
      {
        // A null value such as a missing itemType or token adds nothing to the string, because
        // appending null to a string appends an empty string.
        hashParams += param.Value?.ToString();
      }
      hashParams += userId.ToString();

      var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetUserFeedAsync", hashParams);

      if (!forceRefresh)
      {
        var cachedValue = await CacheService.Instance.GetObjectAsync<UserFeedDataSdo>(cacheKey);

        if (cachedValue != null)
        {
          return cachedValue;
        }
      }

      // The same list that fed the key is sent as query parameters, so the cache key and the
      // request vary together.
      var response = await WebApiHttpClient.Instance.GetAsync<UserFeedResponcePcl>($"/Users/{userId}/feed", ct, queryParams);

      if (response == null || !response.Success)
      {
        return null;
      }

      // A successful response without feed data is returned as null and is not cached, so the next
      // call asks the API again.
      if (response.UserFeedData != null)
      {
        await CacheService.Instance.StoreObjectAsync(response.UserFeedData, cacheKey, Cache.CacheDurationInMn.MidDay);
      }

      return response.UserFeedData;
    }

    public async Task<IList<YammerGroup>> GetYammerGroupsAsync(Guid userId, Guid postId, CancellationToken ct, bool forceRefresh = false)
    {
      // The key includes userId, but the endpoint always asks for the current user's groups. Only
      // postId reaches the server.
      var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetYammerGroupsAsync", userId.ToString(), postId.ToString());

      if (!forceRefresh)
      {
        var cachedValue = await CacheService.Instance.GetObjectAsync<IList<YammerGroup>>(cacheKey);

        if (cachedValue != null)
        {
          return cachedValue;
        }
      }

      var queryParams = new List<KeyValuePair<string, string>>
    {
        new KeyValuePair<string, string>("postId", postId.ToString())
    };

      var groups = await WebApiHttpClient.Instance.GetAsync<IList<YammerGroup>>("/Users/CurrentUserYammerGroups", ct, queryParams);

      // An empty list is treated like a failure: null is returned and nothing is cached.
      if (groups == null || !groups.Any())
      {
        return null;
      }

      await CacheService.Instance.StoreObjectAsync(groups, cacheKey, Cache.CacheDurationInMn.MidDay);

      return groups;
    }

    public async Task<List<CountrySdo>> GetActiveCountries(CancellationToken ct, bool forceRefresh = false)
    {
      try
      {
        // Takes no arguments, so every caller shares one country-list entry, which is kept for a
        // week.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetActiveCountries");

        if (!forceRefresh)
        {
          var cachedValue = await CacheService.Instance.GetObjectAsync<List<CountrySdo>>(cacheKey);

          if (cachedValue != null)
          {
            return cachedValue;
          }
        }

        var countries = await WebApiHttpClient.Instance.GetAsync<List<CountrySdo>>("/Users/GetActiveCountries", ct);

        if (countries == null)
          return null;

        await CacheService.Instance.StoreObjectAsync(countries, cacheKey, Cache.CacheDurationInMn.Week);

        return countries;
      }
      catch (Exception e)
      {
        AppLogger.Instance.TrackException("Error - GetActiveCountries", e);
        return null;
      }
    }

    public async Task<string> GetUserCountryCode(Guid userId, CancellationToken ct, bool forceRefresh = false)
    {
      try
      {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetUserCountryCode", userId.ToString());

        if (!forceRefresh)
        {
          var cachedValue = await CacheService.Instance.GetObjectAsync<string>(cacheKey);

          if (cachedValue != null)
          {
            return cachedValue;
          }
        }


        var countryCode = await WebApiHttpClient.Instance.GetAsync<string>($"/Users/{userId}/GetUserCountryCode", ct);

        // A blank code returns string.Empty and is not cached, while an exception returns null.
        // Callers can therefore tell "no code" apart from "request failed".
        if (countryCode.IsNullOrWhiteSpace())
          return string.Empty;

        await CacheService.Instance.StoreObjectAsync(countryCode, cacheKey, Cache.CacheDurationInMn.MidDay);
        return countryCode;
      }
      catch (Exception e)
      {
        AppLogger.Instance.TrackException("Error - GetUserCountryCode", e);
        return null;
      }
    }

    public async Task<IEnumerable<OrderedLanguageSdo>> AvailableContentLanguages(CancellationToken ct, string culture = null, bool forceRefresh = false)
    {
      try
      {
        // Culture is part of the key. A whitespace-only culture gets its own entry but sends the
        // same request as a null culture, because only a non-blank value adds the askedCulture
        // parameter.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "AvailableContentLanguages", culture);

        if (!forceRefresh)
        {
          var cachedValue = await CacheService.Instance.GetObjectAsync<IEnumerable<OrderedLanguageSdo>>(cacheKey);

          if (cachedValue != null)
          {
            return cachedValue;
          }
        }

        AvailableContentLanguagesResponse languages;
        if (culture.IsNotNullOrWhiteSpace())
        {
          var queryParams = new Dictionary<string, string> { { "askedCulture", culture } };
          languages = await WebApiHttpClient.Instance.GetAsync<AvailableContentLanguagesResponse>(
              "/Users/availableContentLanguages", ct, queryParams);
        }
        else
        {
          languages = await WebApiHttpClient.Instance.GetAsync<AvailableContentLanguagesResponse>("/Users/availableContentLanguages", ct);
        }


        // Only the AvailableContentLanguages list is cached and returned, not the wrapping
        // response.
        if (languages == null || !languages.Success)
          return null;

        await CacheService.Instance.StoreObjectAsync(languages.AvailableContentLanguages, cacheKey, Cache.CacheDurationInMn.Day);

        return languages.AvailableContentLanguages;
      }
      catch (Exception e)
      {
        AppLogger.Instance.TrackException("Error - AvailableContentLanguages", e);
        return null;
      }
    }

    public async Task<IEnumerable<OrderedUserContentCultureSdo>> CurrentUserContentLanguages(CancellationToken ct, bool forceRefresh = false)
    {
      try
      {
        // The key has no user id, so the entry holds whichever user's languages were fetched last,
        // until it expires after a day or is cleared.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, LanguageContextKey);

        if (!forceRefresh)
        {
          var cachedValue = await CacheService.Instance.GetObjectAsync<IEnumerable<OrderedUserContentCultureSdo>>(cacheKey);

          if (cachedValue != null)
          {
            return cachedValue;
          }
        }

        var response = await WebApiHttpClient.Instance.GetAsync<UserContentLanguagesResponse>(
            "/Users/currentUserContentLanguages", ct);

        if (response == null || !response.Success)
          return null;

        await CacheService.Instance.StoreObjectAsync(response.Cultures, cacheKey, Cache.CacheDurationInMn.Day);

        return response.Cultures;
      }
      catch (Exception e)
      {
        AppLogger.Instance.TrackException("Error - CurrentUserContentLanguages", e);
        return null;
      }
    }

    /// <summary>
    /// Reports success only when a response arrives with Success set. It leaves the list cached by
    /// CurrentUserContentLanguages unchanged, and ClearUserContentLanguagesCache is the method that
    /// evicts it.
    /// </summary>
    public async Task<bool> SaveUserContentLanguages(SaveUserContentLanguagesRequest request)
    {
      try
      {
        var response =
            await WebApiHttpClient.Instance.PostAsync<SaveUserContentLanguagesResponse>(
                "/Users/saveUserContentLanguages", request);

        if (response == null || !response.Success)
          return false;

        return true;
      }
      catch (Exception e)
      {
        AppLogger.Instance.TrackException("Error - SaveUserContentLanguages", e);
        return false;
      }
    }

    /// <summary>
    /// Computes the same key as CurrentUserContentLanguages, so that getter's next call goes to the
    /// API.
    /// </summary>
    public async Task ClearUserContentLanguagesCache()
    {
      var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, LanguageContextKey);
      await CacheService.Instance.ClearCacheAsync(cacheKey);
    }

    public async Task<bool> AddSocialConnection(ProviderConnectionRequest connectionRequest, CancellationToken ct)
    {
      try
      {
        var consumerResult = await WebApiHttpClient.Instance
            .PostAsync<ProviderConnectionResponse>(
                "Authentication/ConnectProvider", connectionRequest);

        // The && short-circuits, so the user context is reloaded from the API only after the
        // provider connects. The method returns true only if both steps succeed. A null response
        // throws here and the catch turns it into false.
        return consumerResult.Success
            && await UserContextService.Instance.LoadUserContext(GetRequestReturnMode.ApiOnly);
      }
      catch (Exception e)
      {
        AppLogger.Instance.TrackException(e);
        return false;
      }
    }

    /// <summary>
    /// Same flow as AddSocialConnection but with no catch. Exceptions from the post, including a
    /// null response reaching the Success check, and from the context reload reach the caller.
    /// </summary>
    public async Task<bool> RemoveSocialConnection(ProviderConnectionRequest connectionRequest, CancellationToken ct)
    {
      var consumerResult = await WebApiHttpClient.Instance
          .PostAsync<ProviderConnectionResponse>(
              "Authentication/DisconnectProvider", connectionRequest);

      return consumerResult.Success
          && await UserContextService.Instance.LoadUserContext(GetRequestReturnMode.ApiOnly);
    }

    public async Task<ResetPasswordResponse> RequestResetPasswordAsync(string email)
    {
      // The culture sent is the device's current UI culture name, for example "fr-FR", not a value
      // chosen by the caller.
      var request = new ResetPasswordRequest()
      {
        Email = email,
        Culture = CultureInfo.CurrentUICulture.Name
      };

      return await WebApiHttpClient.Instance
          .PostAsync<ResetPasswordResponse>(
              "/Users/RequestResetPassword", request);
    }

    public async Task<bool> UpdateForgottenPasswordAsync(ForgottenPasswordRequest request)
    {
      var result = await WebApiHttpClient.Instance
          .PostAsync<UpdateForgottenPasswordResultSdo>(
              "/Users/UpdateForgottenPassword", request);
      // A null result counts as failure and yields false.
      return result?.Succeeded ?? false;
    }

    /// <summary>
    /// Passes the client's Task through with no cache and no exception handling.
    /// </summary>
    public Task<IList<Company>> GetUserAuthorizedCompaniesAsync(CancellationToken ct)
    {
      return WebApiHttpClient.Instance.GetAsync<IList<Company>>("/Users/UserAuthorizedCompanies", ct);
    }

    /// <summary>
    /// This overload takes no postId and skips the cache, so it always reaches the API, unlike the
    /// cached overload above.
    /// </summary>
    public Task<IList<YammerGroup>> GetYammerGroupsAsync(CancellationToken ct)
    {
      return WebApiHttpClient.Instance.GetAsync<IList<YammerGroup>>("/Users/CurrentUserYammerGroups", ct);
    }

    public Task<SetUserTimezoneResponse> SetTimezone(SetUserTimezoneRequest request)
    {
      // The catch covers only exceptions thrown while the Task is being created. A fault inside
      // the returned Task surfaces to whoever awaits it.
      try
      {
        return WebApiHttpClient.Instance.PostAsync<SetUserTimezoneResponse>("/UserProfiles/timezone", request);
      }
      catch (Exception e)
      {
        AppLogger.Instance.TrackException(e);
        return null;
      }
    }

    public Task<UserGdprRequestsSummarySdo> GetMyDataUserSummary(CancellationToken ct)
    {
      return WebApiHttpClient.Instance.GetAsync<UserGdprRequestsSummarySdo>("/GdprRequest/Summary", ct);
    }

    /// <summary>
    /// Posts with a null body. The endpoint alone carries the request.
    /// </summary>
    public Task<GdprRequestResult> MyDataRequestDownload()
    {
      return WebApiHttpClient.Instance.PostAsync<GdprRequestResult>("/GdprRequest/RequestDownloadData", null);
    }

    public Task<DownloadMyArchiveResponsePcl> MyDataDownloadMyArchive(CancellationToken ct)
    {
      return WebApiHttpClient.Instance.GetAsync<DownloadMyArchiveResponsePcl>("/GdprRequest/DownloadMyArchive", ct);
    }

    public Task<GdprRequestResult> MyDataRequestDeletion()
    {
      return WebApiHttpClient.Instance.PostAsync<GdprRequestResult>("/GdprRequest/RequestAccountDeletion", null);
    }

    /// <summary>
    /// The cache is read only in CacheThenAPI mode. Any other return mode always goes to the API,
    /// and the fresh result still overwrites the cached entry.
    /// </summary>
    public async Task<CreateContentInfosSdo> GetCreateContentInfos(CancellationToken ct, GetRequestReturnMode returnMode = GetRequestReturnMode.CacheThenAPI)
    {
      try
      {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, CreationContextCacheKey);

        if (returnMode == GetRequestReturnMode.CacheThenAPI)
        {
          var cached = await CacheService.Instance.GetObjectAsync<CreateContentInfosSdo>(cacheKey);
          if (cached != null)
            return cached;
        }

        var resp = await WebApiHttpClient.Instance
            .GetAsync<CreateContentInfosSdo>("Users/CreateContentInfos", ct);

        // The key is built from two constants, so this check passes whenever ComputeCacheKey
        // returns a non-empty string, and the response is then stored for a quarter-day.
        if (!string.IsNullOrEmpty(cacheKey))
        {
          await CacheService.Instance.StoreObjectAsync(resp, cacheKey, Cache.CacheDurationInMn.QuartD);
        }

        return resp;
      }
      catch (Exception e)
      {
        AppLogger.Instance.TrackException(e);
        return null;
      }
    }

    public async Task<List<HierarchicalGroupExtendedSdo>> GetGroupsForLeaderboard(CancellationToken ct, bool forceRefresh = false)
    {
      // The key has no parameters, so all callers share one leaderboard-groups entry, which is
      // kept for a day.
      var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, LeaderBoardGroupsCacheKey);

      if (!forceRefresh)
      {
        var cachedValue = await CacheService.Instance.GetObjectAsync<List<HierarchicalGroupExtendedSdo>>(cacheKey);

        if (cachedValue != null)
        {
          return cachedValue;
        }
      }

      var resp = await WebApiHttpClient.Instance
          .GetAsync<UserHierarchicalGroupsResponsePcl>("UserGroups/Leaderboard", ct);

      if (resp == null || !resp.Success)
      {
        return null;
      }

      // Only the Groups list is cached. A later cache hit returns that list directly, matching
      // what a fresh call returns.
      await CacheService.Instance.StoreObjectAsync(resp.Groups, cacheKey, Cache.CacheDurationInMn.Day);
      return resp.Groups;
    }

    /// <summary>
    /// No cache is read or written, so every call makes the request. forceRefresh does not change
    /// the path taken.
    /// </summary>
    public async Task<PostDetailSameAuthorPanelSdo> GetPostsFromSameAuthor(Guid userId, Guid postId, CancellationToken ct, bool forceRefresh)
    {
      try
      {
        var queryParams = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("postId", postId.ToString())
            };

        // postId is sent as a query parameter next to the author's userId in the path, and only
        // the SameAuthorPanel part of a successful response is returned.
        var resp = await WebApiHttpClient.Instance.GetAsync<GetPostsFromSameAuthorResponsePcl>($"/Users/{userId}/recommandedcontent", ct, queryParams);

        if (resp == null || !resp.Success)
        {
          return null;
        }

        return resp.SameAuthorPanel;
      }
      catch (Exception e)
      {
        AppLogger.Instance.TrackException("Error - GetPostsFromSameAuthor", e);
        return null;
      }
    }
  }
}
