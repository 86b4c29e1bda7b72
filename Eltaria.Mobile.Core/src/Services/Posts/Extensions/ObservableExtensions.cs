/*
 * Turns each post-page request from the source into one LoadNextPostsResult and then writes that
 * page into the local caches. The result is emitted and the sequence completed before any cache
 * work starts, so the caller never waits on storage. The caching then runs inside the async
 * subscriber with no path back to the observer. It stores each post through MoblockCacheService,
 * appends the post ids to the first wall descriptor, and re-stores the whole moblock list under
 * cacheKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Posts.Models;
using Eltaria.Mobile.Core.Services.MoblockCache;

namespace Eltaria.Mobile.Core.Services.Posts.Extensions
{
    public static class ObservableExtensions
    {
        public static IObservable<LoadNextPostsResult> StoreNewPostsInCache(this IObservable<StoreNewPostsInCacheRequest> newPostsObservable, string cacheKey)
        {
            return Observable.Create<LoadNextPostsResult>(observer =>
            {
                // The async lambda returns to the source at its first await, so the emission below
                // happens synchronously and the cache writes continue in the background.
                newPostsObservable.Subscribe(async cacheRequest =>
                {
                    if (cacheRequest == null  || cacheRequest.Response == null)
                    {
                        // A missing request or response still yields one null item, so subscribers
                        // must handle a null result.
                        observer.OnNext(null);
                        observer.OnCompleted();
                        return;
                    }

                    observer.OnNext(new LoadNextPostsResult
                    {
                        RequestedChannelId = cacheRequest.RequestedChannelId,
                        Posts = cacheRequest.Response.Posts.Safe(),
                        ContinuationToken = cacheRequest.Response.ContinuationToken ?? string.Empty,
                    });

                    // Once completed, later source items no longer reach the caller, but they
                    // still run the cache writes below.
                    observer.OnCompleted();

                    if (!cacheRequest.ShouldUpdateCache || cacheRequest.MoblockListDescriptor == null)
                    {
                        return;
                    }

                    try
                    {
                        var tasks = new List<Task>();

                        foreach (var moblockPost in cacheRequest.Response.Posts.Safe())
                        {
                            tasks.Add(MoblockCacheService.Instance.StorePostInCache(moblockPost));
                        }

                        // Every post is stored before the descriptor that lists their ids is
                        // written, so the stored list refers only to posts already written.
                        await Task.WhenAll(tasks).ConfigureAwait(false);

                        var wallMoblockDescriptor = cacheRequest.MoblockListDescriptor.MoblockDescriptors.Safe().OfType<WallMoblockDescriptor>().FirstOrDefault();

                        if (wallMoblockDescriptor?.PostListDescriptor != null && cacheRequest.Response != null)
                        {
                            // Ids are appended after the existing keys in response order, with no
                            // check for ids already present; the token is replaced, and becomes
                            // empty when the response had none.
                            wallMoblockDescriptor.PostListDescriptor.PostsKeys.AddRange(cacheRequest.Response.Posts.Safe().Select(p => p.Id));

                            wallMoblockDescriptor.PostListDescriptor.ContinuationToken = cacheRequest.Response.ContinuationToken ?? string.Empty;
                        }

                        await CacheService.Instance.StoreObjectAsync(cacheRequest.MoblockListDescriptor, cacheKey, CacheDurationInMn.None, "StoreNewPostsInCache").ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        // Failures are only logged, because the observer has already completed.
                        AppLogger.Instance.TrackException(ex);
                    }

                    return;
                }, observer.OnError, observer.OnCompleted);

                return System.Reactive.Disposables.Disposable.Empty;
            });
        }
    }
}
