/*
 * Caches translated and original versions of a post, and of its block sets, per post id under the
 * "Translation" root key. For a whole post, only the text fields (title, text, markdown, article
 * extract, long description) are kept in a private descriptor, and the post itself goes to the
 * MoblockCacheService post cache. Loading reads the descriptor, reloads that shared cached post
 * and copies the descriptor's text onto it. Since both versions share one cached post, each load
 * that finds the wrong IsTranslated flag flips it and stores the post again. Block sets are stored
 * and read whole, and every entry here uses the day duration.
 */
using Eltaria.Mobile.Core.Services.Cache;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Translation;
using System;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.Services.MoblockCache;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.DataObject.Post;
using System.Threading;

namespace Eltaria.Mobile.Core.Services.Translation
{
    internal class TranslationCacheService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private const string RootCacheKey = "Translation";
        private static TranslationCacheService _instance;
        /// <summary>
        /// Creates the single instance on first access; the outer null check skips the lock once
        /// the instance exists, and the inner one stops two racing threads from each creating one.
        /// </summary>
        public static TranslationCacheService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new TranslationCacheService();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns null if either the translated descriptor or the cached post is missing.
        /// </summary>
        public async Task<TranslatedPostPcl> LoadTranslatedPost(Guid postId)
        {
            string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "TranslatedPost", postId.ToString());
            var post = await LoadPost(cacheKey, postId);
            // The rebuilt post may carry the flag from the original version last stored; storing
            // it back also rewrites the descriptor, post cache and internal content entry.
            if (post != null && !post.Post.IsTranslated)
            {
                post.Post.IsTranslated = true;
                await StoreTranslatedPost(post);
            }

            return post;
        }

        public async Task StoreTranslatedPost(TranslatedPostPcl translatedPost)
        {
            string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "TranslatedPost", translatedPost.Post.Id.ToString());
            await StorePost(cacheKey, translatedPost);
        }

        public async Task<TranslatedPostPcl> LoadOriginalPost(Guid postId)
        {
            string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "OriginalPost", postId.ToString());

            var post = await LoadPost(cacheKey, postId);
            // Mirrors LoadTranslatedPost: an original post read while flagged translated is
            // unflagged and written back.
            if (post != null && post.Post.IsTranslated)
            {
                post.Post.IsTranslated = false;
                await StoreOriginalPost(post);
            }
            return post;
        }


        public async Task StoreOriginalPost(TranslatedPostPcl originalPost)
        {
            string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "OriginalPost", originalPost.Post.Id.ToString());
            await StorePost(cacheKey, originalPost);
        }

        private async Task StorePost(string cacheKey, TranslatedPostPcl post)
        {
            // Key of the InternalContentPostExtended entry whose LongDesc is kept in step with the
            // version being stored.
            var postContentCacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "InternalContentPost", post.Post.Id.ToString());
            // Started without awaiting, so the post cache write runs alongside the descriptor
            // write and the content lookup below.
            var updatePostTask = MoblockCacheService.Instance.StorePostInCache(post.Post);

            var translationInfosDescriptor = new TranslationInfosDescriptor
            {
                 PostId = post.Post.Id, ArticleExtract = post.Post.ArticleExtract, Markdown = post.Post.Markdown,
                 Text = post.Post.Text, Title = post.Post.Title , LongDesc = post.LongDesc
            };

            var storeTranslatedPostDescriptorTask = CacheService.Instance.StoreObjectAsync(translationInfosDescriptor, cacheKey, CacheDurationInMn.Day);

            // The content entry is only updated when already cached; a miss does not create one.
            var postContent = await CacheService.Instance.GetObjectAsync<InternalContentPostExtended>(postContentCacheKey);

            Task updatePostContentTask = Task.CompletedTask;
            if (postContent != null)
            {
                postContent.LongDesc = post.LongDesc;
                updatePostContentTask = CacheService.Instance.StoreObjectAsync(postContent, postContentCacheKey, CacheDurationInMn.Day);
            }

            // Waits for all three writes; when no content entry existed its task is already
            // completed, so only two do work.
            await Task.WhenAll(updatePostTask, updatePostContentTask, storeTranslatedPostDescriptorTask);
        }

        private async Task<TranslatedPostPcl> LoadPost(string cacheKey, Guid postId)
        {
            // The descriptor is checked first, so the post cache is not read when this version was
            // never stored.
            TranslationInfosDescriptor translationInfos = await CacheService.Instance.GetObjectAsync<TranslationInfosDescriptor>(cacheKey);
            if (translationInfos == null)
                return null;

            EltariaPostSdo post = await MoblockCacheService.Instance.LoadPostFromCache(CancellationToken.None, postId);
            if (post == null)
                return null;

            // The text fields of the shared cached post are overwritten, so the returned post
            // shows whichever version the cache key selected.
            post.Title = translationInfos.Title;
            post.Text = translationInfos.Text;
            post.Markdown = translationInfos.Markdown;
            post.ArticleExtract = translationInfos.ArticleExtract;
            // Built locally with Success true and an empty message, matching what a successful API
            // response carries.
            return new TranslatedPostPcl
            {
                LongDesc = translationInfos.LongDesc,
                Message = string.Empty,
                Post = post,
                Success = true
            };
        }


        /// <summary>
        /// Blocks are keyed by the given postId and stored as one object, with no descriptor or
        /// post cache involved.
        /// </summary>
        public async Task StoreOriginalBlocks(TranslatedPostBlocksPcl originalBlocks, Guid postId)
        {
            string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "OriginalBlocks", postId.ToString());
            await CacheService.Instance.StoreObjectAsync(originalBlocks, cacheKey, CacheDurationInMn.Day);
        }

        public async Task StoreTranslatedBlocks(TranslatedPostBlocksPcl translatedBlocks, Guid postId)
        {
            string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "TranslatedBlocks", postId.ToString());
            await CacheService.Instance.StoreObjectAsync(translatedBlocks, cacheKey, CacheDurationInMn.Day);
        }

        /// <summary>
        /// Returns whatever GetObjectAsync yields for the key; callers treat null as a cache miss.
        /// </summary>
        public async Task<TranslatedPostBlocksPcl> LoadOriginalBlocks(Guid postId)
        {
            string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "OriginalBlocks", postId.ToString());
            var originalBlocks = await CacheService.Instance.GetObjectAsync<TranslatedPostBlocksPcl>(cacheKey);
            return originalBlocks;
        }

        public async Task<TranslatedPostBlocksPcl> LoadTranslatedBlocks(Guid postId)
        {
            string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "TranslatedBlocks", postId.ToString());
            var translatedBlocks = await CacheService.Instance.GetObjectAsync<TranslatedPostBlocksPcl>(cacheKey);
            return translatedBlocks;
        }


        /// <summary>
        /// Holds just the fields that differ between the translated and original versions, so both
        /// can share one cached post.
        /// </summary>
        private class TranslationInfosDescriptor
        {
            public Guid PostId { get; set; }
            public string LongDesc { get; set; }
            public string Title { get; set; }
            public string Markdown { get; set; }
            public string Text { get; set; }
            public ArticleExtractSdo ArticleExtract { get; set; }
        }
    }
}
