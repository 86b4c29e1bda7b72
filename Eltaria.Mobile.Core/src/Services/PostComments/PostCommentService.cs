/*
 * Calls the comment endpoints of the web API for one post's comments and for each comment's
 * reactions. Answers are kept in CacheService under keys that start with the "PostComments" root.
 * Reads check the cache first unless forceRefresh is set, then call the API and store the result.
 * Writes go straight to the API and then clear the affected entries: adding or editing clears
 * entries that carry the post ID, and deleting clears everything under the root. Reaction changes
 * clear nothing themselves; callers use the public ClearReactionsCache to drop a comment's
 * reactions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.SocialAction;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using Eltaria.DataObject.Post.Comment;
using Eltaria.DataObject.Post.Detail;
using Eltaria.DataObject.WebAPI.ApiRequests.Comments;
using Eltaria.DataObject.WebAPI.ApiResponses.Comment;
using Eltaria.DataObject.WebAPI.ApiResponses.SocialAction;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.PostComments
{
    /// <summary>
    /// A post's comments: reading them page by page, writing, editing and deleting one, and the
    /// reactions to a comment. Pages and reactions are cached; writing, editing or deleting a
    /// comment clears the post's pages, and a reaction clears that comment's reactions.
    /// </summary>
    public class PostCommentService : ServiceBase
    {
        private const string RootCacheKey = "PostComments";
        /// <summary>
        /// Second key part that separates a comment's reactions from pages of comments, whose
        /// second part is a post ID.
        /// </summary>
        private const string ReactionsKey = "Reactions";

        private static readonly object Instancelock = new object();
        private static PostCommentService _instance;

        public static PostCommentService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new PostCommentService();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// One page of the post's comments, the newest first unless newestFirst is false. A cached
        /// page is answered unless forceRefresh; a page from the API is cached.
        /// </summary>
        public async Task<IEnumerable<EltariaPostDetailCommentSdo>> GetPostCommentsAsync(Guid postId, int count = 20, bool newestFirst = true,
            int page = 1, CancellationToken cancellationToken = default, bool forceRefresh = false)
        {
            // Every paging argument is part of the key. With the defaults, post P gives the parts
            // "PostComments", P, "20", "True" and "1", so pages of other sizes or orders never
            // collide.
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, postId.ToString(), count.ToString(), newestFirst.ToString(), page.ToString());
            if (!forceRefresh)
            {
                var cached = await CacheService.Instance.GetObjectAsync<List<EltariaPostDetailCommentSdo>>(cacheKey);
                if (cached != null)
                    return cached;
            }

            // The API receives newestFirst in lower case, "true" or "false", while the cache key
            // keeps .NET's "True" or "False".
            var infos = await WebApiHttpClient.Instance.GetAsync<PostCommentsInfosSdo>($"/Posts/{postId}/Comments", cancellationToken,
                new Dictionary<string, string>
                {
                    { "count", count.ToString() },
                    { "page", page.ToString() },
                    { "newestFirst", newestFirst.ToString().ToLowerInvariant() }
                });

            // A null answer becomes an empty list. The list is stored without checking any success
            // flag, unlike the reactions read below.
            var comments = infos?.AllComments ?? new List<EltariaPostDetailCommentSdo>();
            await CacheService.Instance.StoreObjectAsync(comments, cacheKey, CacheDurationInMn.Five);
            return comments;
        }

        public async Task<AddCommentResponsePcl> AddCommentAsync(NewPostComment comment)
        {
            var response = await WebApiHttpClient.Instance.PostAsync<AddCommentResponsePcl>($"/Posts/{comment.PostId}/Comments", comment);
            // Cleared after the POST returns, whatever its result, so the next read of that post's
            // pages goes to the API.
            await ClearCommentsCache(comment.PostId);
            return response;
        }

        public async Task<EditCommentResponsePcl> EditCommentAsync(EditPostComment comment)
        {
            var response = await WebApiHttpClient.Instance.PutAsync<EditCommentResponsePcl>($"/Posts/{comment.PostId}/Comments/{comment.CommentId}", comment);
            await ClearCommentsCache(comment.PostId);
            return response;
        }

        /// <summary>
        /// True once the server removed the comment. Every cached page of comments is cleared, since
        /// the action does not name the post.
        /// </summary>
        public async Task<bool> DeletePostCommentAsync(DeletePostCommentAction action)
        {
            var query = new Dictionary<string, string>();
            // pscId is sent only when the action carries one.
            if (action.PscId.HasValue)
                query.Add("pscId", action.PscId.Value.ToString());

            var response = await WebApiHttpClient.Instance.DeleteAsync<ControllerResponsePcl>($"/Comments/{action.CommentId}", query);
            // Keyed only by the root, which the reaction keys also carry.
            await CacheService.Instance.ClearCacheThatContainsKeys(new List<string> { RootCacheKey });
            // A null response counts as not deleted.
            return response?.Success == true;
        }

        /// <summary>
        /// Neither reaction call touches the cache; call ClearReactionsCache to drop grouped
        /// reactions that were read before.
        /// </summary>
        public Task<ReactionResponsePcl> AddReactionToCommentAsync(Guid commentId, AddReactionRequest request)
            => WebApiHttpClient.Instance.PostAsync<ReactionResponsePcl>($"/Comments/{commentId}/Reactions", request);

        public Task<ReactionResponsePcl> DeleteReactionToCommentAsync(Guid commentId)
            => WebApiHttpClient.Instance.DeleteAsync<ReactionResponsePcl>($"/Comments/{commentId}/Reactions");

        /// <summary>
        /// The comment's reactions, each kind with the users who chose it.
        /// </summary>
        public async Task<IEnumerable<GroupedPostCommentReactionsWithUsersSdo>> GetGroupedReactionsAsync(Guid commentId, CancellationToken ct, bool forceRefresh = false)
        {
            var cacheKey = ReactionsCacheKey(commentId);
            if (!forceRefresh)
            {
                var cached = await CacheService.Instance.GetObjectAsync<List<GroupedPostCommentReactionsWithUsersSdo>>(cacheKey);
                if (cached != null)
                    return cached;
            }

            var response = await WebApiHttpClient.Instance.GetAsync<GetReactionsResponsePcl>($"/Comments/{commentId}/Reactions", ct);
            // A failed or null answer still returns an empty list to the caller, but only a
            // successful answer is stored, for the Hour duration.
            var reactions = response?.ReactionsWithUsers ?? new List<GroupedPostCommentReactionsWithUsersSdo>();
            if (response?.Success == true)
                await CacheService.Instance.StoreObjectAsync(reactions, cacheKey, CacheDurationInMn.Hour);

            return reactions;
        }

        public Task ClearReactionsCache(Guid commentId)
            => CacheService.Instance.ClearCacheAsync(ReactionsCacheKey(commentId));

        /// <summary>
        /// Not cached: each call asks the API for the download URL of that file.
        /// </summary>
        public Task<GetDocumentDownloadUrlResponse> GetDocumentDownloadUrl(CancellationToken ct, string fileId)
            => WebApiHttpClient.Instance.GetAsync<GetDocumentDownloadUrlResponse>($"/Comments/Files/{fileId}/DownloadUrl", ct);

        /// <summary>
        /// Names the root and the post ID, the two parts that every page key of that post carries,
        /// whatever its size, order or page number.
        /// </summary>
        private Task<bool> ClearCommentsCache(Guid postId)
            => CacheService.Instance.ClearCacheThatContainsKeys(new List<string> { RootCacheKey, postId.ToString() });

        /// <summary>
        /// For comment C, the key parts are "PostComments", "Reactions" and C.
        /// </summary>
        private static string ReactionsCacheKey(Guid commentId)
            => CacheService.Instance.ComputeCacheKey(RootCacheKey, ReactionsKey, commentId.ToString());
    }
}
