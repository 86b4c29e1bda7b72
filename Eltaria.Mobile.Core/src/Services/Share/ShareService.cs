/*
 * Thin wrappers over the web API for AI-generated share content, the user's AI sharing preferences
 * and popin close statistics. The two reads pass a cancellation token and let exceptions reach the
 * caller. The two writes take no token, return null at once for a null request, and turn any
 * exception into a logged null result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.WebAPI.ApiRequests.OpenAI;
using Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Extensions.Share;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Core.Services.Share;
public class ShareService : ServiceBase
{
    private const string RootCacheKey = "OpenAI";
    private static readonly object Instancelock = new();
    private static ShareService _instance;
    public static ShareService Instance
    {
        get
        {
            if (_instance == null)
                lock (Instancelock)
                {
                    if (_instance == null)
                        _instance = new ShareService();
                }

            return _instance;
        }
    }

    public async Task<GetOpenAIGeneratedContentForSharingResponsePcl> GetShareGeneratedContent(Guid postId, GenerateSharingContentRequest request, CancellationToken ct)
    {
        // The post id becomes the last path segment, and the request's fields are sent as query
        // parameters.
        var result = await WebApiHttpClient.Instance.GetAsync<GetOpenAIGeneratedContentForSharingResponsePcl>("/OpenAI/ShareGeneratedContentV2" + $"/{postId}", ct, request.AsQueryParameters());
        return result;
    }

    public async Task<UserAiPreferencesResponsePcl> GetAllParametersForPopinShare(CancellationToken ct)
    {
        var result =
            await WebApiHttpClient.Instance.GetAsync<UserAiPreferencesResponsePcl>("/OpenAI/UserAiPreferences/", ct);
        return result;
    }

    public async Task<ControllerResponsePcl> SaveAISharePreferences(AddOrUpdateUserAiPreferencesRequest request)
    {
        if(request == null) return null;
        // Callers cannot tell a null request from a failed call, because both come back as null.
        // The exception is only sent to the app logger.
        try
        {
            return await WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>("/OpenAI/UserAiPreferences", request);
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
            return null;
        }
    }

    /// <summary>
    /// Same null and exception handling as SaveAISharePreferences, posting to the popin statistics
    /// endpoint instead.
    /// </summary>
    public async Task<ControllerResponsePcl> ClosePopinStats(ClosePopinStatsRequest request)
    {
        if(request == null) return null;
        try
        {
            return await WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>("/OpenAI/ClosePopinStats", request);
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
            return null;
        }
    }
    
}
