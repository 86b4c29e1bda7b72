/*
 * Adds and removes bookmarks through resilient HTTP calls, keeping actions that have not yet been
 * processed in a concurrent bag. The bag is persisted in the cache under one key. Initialize loads
 * the bag from the cache and Flush replays it; both do nothing unless the company has the bookmark
 * channel enabled. A successful add or remove publishes a BookmarkPostUpdateMessage for the
 * affected post. During a flush the post is null, so no message is published.
 */
using System.Collections.Concurrent;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Bookmark;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MessageBus.Messages.Bookmark;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Bookmarks.Models;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Core.Services.Resilience.Interfaces;
using Eltaria.Mobile.Common;

namespace Eltaria.Mobile.Core.Services.Bookmarks
{
    internal class BookmarkService : ServiceBase, IResilientService
    {
        private static readonly object Instancelock = new object();

        /// <summary>
        /// Holds bookmark actions awaiting processing; it is null until Initialize loads it, and it
        /// is passed to ConfigResilienceBag on each Add or Remove.
        /// </summary>
        private ConcurrentBag<BookmarkAction> _notProcessedBookmarksList;
        private const string RootKey = "BookmarkService";

        /// <summary>
        /// Computed once per instance from RootKey, so loading and flushing use the same cache
        /// entry.
        /// </summary>
        private readonly string NotProcessedBookmarksListCacheKey =
            CacheService.Instance.ComputeCacheKey(RootKey, "BookmarkActions");

        private static BookmarkService _instance;

        public BookmarkService()
        {
        }

        public static BookmarkService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        _instance ??= new BookmarkService();
                    }
                }

                return _instance;
            }
        }

        public Task Initialize()
        {
            if (EltariaApp.Instance.CurrentCompanyParameters == null
                || !EltariaApp.Instance.CurrentCompanyParameters.IsBookmarkChannelEnabled)
            {
                return Task.CompletedTask;
            }

            // Without this load the bag stays null, and Flush reads IsEmpty on it.
            return LoadNotProcessedBookmarksLists();
        }

        public Task Flush()
        {
            if (EltariaApp.Instance.CurrentCompanyParameters == null
                || !EltariaApp.Instance.CurrentCompanyParameters.IsBookmarkChannelEnabled)
            {
                return Task.CompletedTask;
            }

            return FlushNotProcessedBookmarksLists();
        }

        /// <summary>
        /// Posts the add to /Bookmark, with the path formatted for the action's TryCount. The
        /// resilience configuration receives the bag, its cache key and a lookup that finds the
        /// queued action with the same PotId. On success the post's subscribers learn the new
        /// bookmark id from the response.
        /// </summary>
        public void Add(BookmarkAction request, EltariaPostSdo post)
        {
            SimpleWebApiHttpClient.Instance
                .ResilientPost<BookmarkAction, AddBookmarkResult, AddBookmarkRequestPcl,
                    Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Bookmark.AddBookmarkResponsePcl>(
                    RetryPolicyHelper.FormatPath("/Bookmark", request.TryCount), request)
                .ConfigResilienceBag<BookmarkAction, AddBookmarkResult, AddBookmarkRequestPcl, Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Bookmark.AddBookmarkResponsePcl>("/Bookmark", NotProcessedBookmarksListCacheKey, _notProcessedBookmarksList,
                    result =>
                    {
                        // Creates the bag on demand in case Add runs before Initialize.
                        _notProcessedBookmarksList ??= new ConcurrentBag<BookmarkAction>();
                        return _notProcessedBookmarksList.FirstOrDefault(a =>
                            a.ObjectToPost.PotId == result.ObjectToPost.PotId);
                    }).Subscribe(result =>
                {
                    if (result != null && post != null && result.IsSuccess)
                    {
                        EltariaMvxMessenger.Instance.Publish(
                            new BookmarkPostUpdateMessage(this, post, true, result.Response?.BokId));
                    }
                });
        }

        /// <summary>
        /// Sends a DELETE for the bookmark id, with the same bag and PotId lookup as Add. On
        /// success the message carries the post id and a false flag.
        /// </summary>
        public void Remove(BookmarkAction request, EltariaPostSdo post)
        {
            SimpleWebApiHttpClient.Instance.ResilientDelete<BookmarkAction, RemoveBookmarkResult,
                Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ControllerResponsePcl>(
                $"/Bookmark/{request.BookmarkId}", request).ConfigResilienceBag<BookmarkAction, RemoveBookmarkResult, Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ControllerResponsePcl>($"/Bookmark/{request.BookmarkId}",
                NotProcessedBookmarksListCacheKey, _notProcessedBookmarksList, result =>
                {
                    if (result != null)
                    {
                        _notProcessedBookmarksList ??= new ConcurrentBag<BookmarkAction>();
                        return _notProcessedBookmarksList.FirstOrDefault(b =>
                            b.ObjectToPost.PotId == result.ObjectToPost.PotId);
                    }

                    // A null result yields a fresh remove action rather than a bag lookup.
                    return new BookmarkAction(false);
                }).Subscribe(result =>
                {
                    if (result != null && post != null && result.IsSuccess)
                    {
                        EltariaMvxMessenger.Instance.Publish(
                            new BookmarkPostUpdateMessage(this, post, false, post.Id));
                    }
                });
        }

        /// <summary>
        /// An absent cache entry gives an empty bag, so later calls can rely on a non-null bag.
        /// </summary>
        private async Task LoadNotProcessedBookmarksLists()
        {
            var list = await CacheService.Instance.GetObjectAsync<List<BookmarkAction>>(NotProcessedBookmarksListCacheKey);
            if (list != null)
            {
                _notProcessedBookmarksList = new ConcurrentBag<BookmarkAction>(list);
            }
            else
            {
                _notProcessedBookmarksList = new ConcurrentBag<BookmarkAction>();
            }
        }
        
        /// <summary>
        /// Drains the bag, re-issuing each action as an add or remove. Actions with a TryCount
        /// above 3 are taken out and not re-issued. Add and Remove are not awaited, so the loop
        /// ends as soon as the bag is empty. The bag's contents are then written back to the cache.
        /// </summary>
        private async Task FlushNotProcessedBookmarksLists()
        {
            while (!_notProcessedBookmarksList.IsEmpty)
            {
                // An action with TryCount 4 is removed here and dropped, while one with TryCount 3
                // is still sent.
                if (_notProcessedBookmarksList.TryTake(out var bookmark) && bookmark.TryCount <= 3)
                {
                    if (bookmark.IsToAdd)
                    {
                        Add(bookmark, null);
                    }
                    else
                    {
                        Remove(bookmark, null);
                    }
                }
            }

            await CacheService.Instance
                .StoreObjectAsync(_notProcessedBookmarksList.ToList(), NotProcessedBookmarksListCacheKey)
                .ConfigureAwait(false);
        }
    }
}
