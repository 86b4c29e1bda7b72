/*
 * Reads, creates and deletes a post's external comments and their sub-comments through the web
 * API, and keeps successful list pages in a cache. Reads build a key from the root, the post id,
 * the page and, for sub-comments, the comment id. They return the cached response unless
 * forceRefresh is set, and store only responses whose Success flag is true. Creates and deletes
 * clear matching cached entries after a successful response, so the next read goes back to the
 * API. One shared instance is reached through Instance.
 */
using Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments;
using Eltaria.DataObject.WebAPI.ApiResponses.ExternalComments;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Extensions.ExternalComment;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.ViewModels.Share.ExternalComment;

namespace Eltaria.Mobile.Core.Services.ExternalComment;

public class ExternalCommentService
{
    #region Construtor

    /// <summary>
    /// Guards the one-time creation of the shared instance in Instance.
    /// </summary>
    private static readonly object Instancelock = new();

    #endregion

    #region ServiceCache

    private const string RootCacheKey = "ExternalComment";

    #endregion

    #region Singleton

    private static ExternalCommentService? _instance;

    public static ExternalCommentService Instance
    {
        get
        {
            // The outer check skips the lock once the instance exists. The inner check stops two
            // threads that both saw null from each building an instance.
            if (_instance == null)
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new ExternalCommentService();
                    }
                }

            return _instance;
        }
    }

    #endregion

    #region Get

    /// <summary>
    /// Fetches one page of ten top-level comments for postId. Example: page 2 of a post gives a key
    /// built from "ExternalComment", the post id text and "2". A second call while that entry is
    /// cached returns it without a request.
    /// </summary>
    public async Task<ListExternalCommentsResponseSdo?> GetListPostExternalComments(Guid postId, CancellationToken ct, int page, bool forceRefresh = false)
    {
        // ClearCache removes entries whose key contains both the root and postId, so both have to
        // stay in the page keys built here.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, postId.ToString(), page.ToString());
        if (!forceRefresh)
        {
            var cachedMParticipants = await CacheService.Instance.GetObjectAsync<ListExternalCommentsResponseSdo?>(cacheKey, "GetListPostExternalComments");
            // A null from the cache falls through to the network request.
            if (cachedMParticipants is not null) return cachedMParticipants;
        } 

        // Page size is fixed at 10. The request object is sent as query parameters, not as a body.
        var request = new ListPostCommentsRequest()
        {
            PotId = postId,
            Count = 10,
            Page = page
        };

        var externalComments = await WebApiHttpClient.Instance.GetAsync<ListExternalCommentsResponseSdo?>($"/Post/{postId}/ExternalComments/", ct, request.AsQueryParameters());
        // Null or unsuccessful responses are still returned to the caller but are not cached, so
        // the next call asks the API again.
        if (externalComments is not null && externalComments.Success)
            await CacheService.Instance.StoreObjectAsync(externalComments, cacheKey, CacheDurationInMn.Five, "GetListPostExternalComments");

        return externalComments;
    }
    
    /// <summary>
    /// Same flow as the top-level read, for replies under one comment. comment.Id is added after
    /// the page, so the key still holds the root and postId and is reached by a post-wide clear.
    /// </summary>
    public async Task<ListExternalCommentsResponseSdo?> GetListPostExternalSubComments(Guid postId, ExternalCommentItemViewModel comment, int page, CancellationToken ct, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, postId.ToString(), page.ToString(), comment.Id);
        if (!forceRefresh)
        {
            var cachedMParticipants = await CacheService.Instance.GetObjectAsync<ListExternalCommentsResponseSdo?>(cacheKey, "GetListPostExternalSubComments");
            if (cachedMParticipants is not null) return cachedMParticipants;
        } 

        // Besides the paging fields, the request sends both comment.Id and comment.Key.
        var request = new ListSubCommentsRequest()
        {
            PotId = postId,
            Count = 10,
            Page = page,
            CommentId = comment.Id,
            CommentKey = comment.Key
        };

        var externalComments = await WebApiHttpClient.Instance.GetAsync<ListExternalCommentsResponseSdo?>($"/Post/{postId}/ExternalComments/{comment.Id}/SubComments", ct, request.AsQueryParameters());
        if (externalComments is not null && externalComments.Success)
            await CacheService.Instance.StoreObjectAsync(externalComments, cacheKey, CacheDurationInMn.Five, "GetListPostExternalSubComments");

        return externalComments;
    }

    #endregion

    #region Add

    /// <summary>
    /// On success, clears every cached entry for this post, both top-level and sub-comment pages,
    /// so lists read earlier are fetched again.
    /// </summary>
    public async Task<CreateExternalCommentResponseSdo?> CreatePostExternalComments(Guid postId, AddPostCommentRequest request)
    {
        var resp = await WebApiHttpClient.Instance.PostAsync<CreateExternalCommentResponseSdo?>($"/Post/{postId}/ExternalComments/", request);
        if (resp is not null && resp.Success)
            await ClearCache(postId);
        return resp;
    }
    
    /// <summary>
    /// On success, clears only the entries whose key also holds commentId, which are that comment's
    /// sub-comment pages. Top-level pages of the post stay cached.
    /// </summary>
    public async Task<CreateExternalCommentResponseSdo?> CreatePostExternalSubComments(Guid postId, string commentId, AddSubCommentRequest request)
    {
        var resp = await WebApiHttpClient.Instance.PostAsync<CreateExternalCommentResponseSdo?>($"/Post/{postId}/ExternalComments/{commentId}/SubComments", request);
        if (resp is not null && resp.Success)
            await ClearCache(postId, commentId);
        return resp;
    }

    #endregion

    #region Delete

    /// <summary>
    /// The delete request goes out as query parameters. On success, the whole post's cache is
    /// cleared, as it is after a create.
    /// </summary>
    public async Task<DeleteExternalCommentResponseSdo?> DeletePostExternalComments(Guid postId, DeletePostCommentRequest request)
    {
        var resp = await WebApiHttpClient.Instance.DeleteAsync<DeleteExternalCommentResponseSdo?>($"/Post/{postId}/ExternalComments/", request.AsQueryParameters());
        if (resp is not null && resp.Success)
            await ClearCache(postId);
        return resp;
    }
    
    /// <summary>
    /// Narrows the cache clear to commentId's entries, as CreatePostExternalSubComments does.
    /// </summary>
    public async Task<DeleteExternalCommentResponseSdo?> DeletePostExternalSubComments(Guid postId, string commentId, DeleteSubCommentRequest request)
    {
        var resp = await WebApiHttpClient.Instance.DeleteAsync<DeleteExternalCommentResponseSdo?>($"/Post/{postId}/ExternalComments/{commentId}/SubComments", request.AsQueryParameters());
        if (resp is not null && resp.Success)
            await ClearCache(postId, commentId);
        return resp;
    }

    #endregion
    
    /// <summary>
    /// A null or empty commentId clears every entry holding the root and postId. Otherwise the
    /// entry must also hold commentId, which narrows the clear to that comment's entries.
    /// </summary>
    private Task ClearCache(Guid postId, string? commentId = null)
    {
        if (commentId.IsNullOrEmpty())
            return CacheService.Instance.ClearCacheThatContainsKeys([RootCacheKey, postId.ToString()]);

        return CacheService.Instance.ClearCacheThatContainsKeys([RootCacheKey, postId.ToString(), commentId]);
    }

}
