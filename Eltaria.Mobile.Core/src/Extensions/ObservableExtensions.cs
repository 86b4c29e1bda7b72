/*
 * Extension helpers for observables and observable collections. Both ConfigResilienceBag overloads
 * wrap an HTTP-result observable. When a result fails and has retries left, its request is queued
 * in a ConcurrentBag, and StoreBagAsync then writes the whole bag to the cache before the result
 * goes on to the observer. WithCache reads a cached value first and may emit it. It still
 * subscribes to the API source and writes each API item back to the cache, and returnMode chooses
 * which values reach the observer and when it completes. Cache reads and writes run through
 * TaskDispatcher keyed by endpoint, and their failures are logged rather than thrown.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.Resilience;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Resilience;
using Eltaria.Mobile.Core.Resilience.Models;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Extensions;

public static class ObservableExtensions
{
    /// <summary>
    /// Removes every item that matches condition and returns how many matched.
    /// </summary>
    public static int RemoveAll<T>(this ObservableCollection<T> values,
        Func<T, bool> condition)
    {
        // The matches are copied to a list first, because removing items from the collection while
        // the Where query is still enumerating it would throw.
        var itemsToRemove = values.Where(condition).ToList();

        foreach (var itemToRemove in itemsToRemove)
        {
            // Remove takes out the first equal item, so two equal matches remove two equal items,
            // and each removal raises its own change notification.
            values.Remove(itemToRemove);
        }

        return itemsToRemove.Count;
    }
    
    /// <summary>
    /// Overload for post-style requests (BaseResilientPostRequest of TObject). Its body is
    /// identical to the delete-request overload below.
    /// </summary>
    public static IObservable<TResult> ConfigResilienceBag<TRequest, TResult, TObject, TControllerResponse>(
        this IObservable<TResult> source,
        string endpoint,
        string bagCacheKey,
        ConcurrentBag<TRequest> bag,
        Func<TRequest, TRequest>? existingRequestSelector = null,
        Func<Exception, bool>? dontAddonPredicateException = null,
        Action<TResult>? beforeAddInBagAction = null
    )
        where TRequest : BaseResilientPostRequest<TObject>
        where TResult : IResilientHttpResult<TRequest,TControllerResponse>
        where TControllerResponse : class
    {
        return Observable.Create<TResult>(observer =>
        {
            source.Subscribe(
                async result =>
                {
                    // Only failed results are queued, and only while retries remain. For example,
                    // with a max of 3, a failure with TryCount 2 is queued and bumped to 3, but a
                    // later failure with TryCount 3 is passed on without being queued.
                    if (!result.IsSuccess && result.Request.TryCount < result.Request.GetMaxRetryCount())
                    {
                        // A null bag is replaced by a new one for this call only, because the
                        // parameter is a local copy and the caller's variable keeps its null.
                        bag ??= new ConcurrentBag<TRequest>();

                        TRequest? existingRequest = default;

                        if (existingRequestSelector != null)
                        {
                            // A non-null result from the selector means an equivalent request is
                            // already queued, so this one is not added again.
                            existingRequest = existingRequestSelector.Invoke(result.Request); 
                        }
                        
                        // TryCount is incremented whenever the retry branch runs, even if the
                        // request ends up not being added.
                        result.Request.TryCount++;

                        // When there is an error and a predicate, a true predicate keeps the
                        // request out of the bag. Without an error or a predicate, the only check
                        // is the duplicate check.
                        if (result.Error != null && dontAddonPredicateException != null)
                        {
                            if (!dontAddonPredicateException.Invoke(result.Error) && existingRequest == null)
                            {
                                beforeAddInBagAction?.Invoke(result);
                                bag.Add(result.Request);
                            }
                        }
                        else if(existingRequest == null)
                        {
                            beforeAddInBagAction?.Invoke(result);
                            bag.Add(result.Request);
                        }
                        
                        // The bag is saved even when nothing was added, and the result is emitted
                        // only after the save has been awaited.
                        await StoreBagAsync(endpoint, bagCacheKey, bag).ConfigureAwait(false);
                    }

                    // The observer completes right after the first result, so any later source
                    // items are emitted after completion.
                    observer.OnNext(result);
                    observer.OnCompleted();
                },
                exception =>
                {
                    // Source errors are logged and passed on to the observer.
                    AppLogger.Instance.TrackException(exception);
                    observer.OnError(exception);
                });
            
            return Disposable.Empty;
        });
    }
    
    /// <summary>
    /// Overload for delete requests (IResilientDeleteRequest). It additionally requires TResult to
    /// have a parameterless constructor, and its retry and queueing steps match the overload above.
    /// </summary>
    public static IObservable<TResult> ConfigResilienceBag<TRequest, TResult, TControllerResponse>(
        this IObservable<TResult> source,
        string endpoint,
        string bagCacheKey,
        ConcurrentBag<TRequest> bag,
        Func<TRequest, TRequest>? existingRequestSelector = null,
        Func<Exception, bool>? dontAddonPredicateException = null,
        Action<TResult>? beforeAddInBagAction = null
    )
        where TRequest : IResilientDeleteRequest
        where TResult : IResilientHttpResult<TRequest,TControllerResponse>, new()
        where TControllerResponse : class
    {
        return Observable.Create<TResult>(observer =>
        {
            source.Subscribe(
                async result =>
                {
                    if (!result.IsSuccess && result.Request.TryCount < result.Request.GetMaxRetryCount())
                    {
                        bag ??= new ConcurrentBag<TRequest>();

                        TRequest? existingRequest = default;

                        if (existingRequestSelector != null)
                        {
                            existingRequest = existingRequestSelector.Invoke(result.Request); 
                        }

                        result.Request.TryCount++;

                        if (result.Error != null && dontAddonPredicateException != null)
                        {
                            if (!dontAddonPredicateException.Invoke(result.Error) && existingRequest == null)
                            {
                                beforeAddInBagAction?.Invoke(result);
                                bag.Add(result.Request);
                            }
                        }
                        else if(existingRequest == null)
                        {
                            beforeAddInBagAction?.Invoke(result);
                            bag.Add(result.Request);
                        }
                        
                        await StoreBagAsync(endpoint, bagCacheKey, bag).ConfigureAwait(false);
                    }

                    observer.OnNext(result);
                    observer.OnCompleted();    
                },
                exception =>
                {
                    AppLogger.Instance.TrackException(exception);
                    observer.OnError(exception);
                });
            
            return Disposable.Empty;
        });
    }

    /// <summary>
    /// Saves the whole bag under bagCacheKey; a failed save is only logged.
    /// </summary>
    private static async Task StoreBagAsync<TRequest>(string endpoint, string bagCacheKey, ConcurrentBag<TRequest> bag)
    {
        try
        {
            // ToList takes a snapshot of the concurrent bag, so the cached list reflects the bag
            // as it was at that moment.
            await TaskDispatcher.Instance.Run(endpoint, ct => 
                CacheService.Instance.StoreObjectAsync(
                        bag.ToList(), 
                        bagCacheKey)
                ).ConfigureAwait(false);
        }
        catch (Exception exception)
        {
            AppLogger.Instance.TrackException(exception);
        }
    }

    /// <summary>
    /// The onCachedResultReceived and onApiResultReceived callbacks replace OnNext for their
    /// values. When a callback is given, the observer never receives that value directly.
    /// </summary>
    public static IObservable<T> WithCache<T>(this IObservable<T> source, 
        string endpoint,
        Func<CancellationToken, Task<T>> cacheQuery,
        Func<CancellationToken, T, Task> storeAction,
        Func<T, Task>? onCachedResultReceived = null,
        Func<T, Task>? onApiResultReceived = null,
        Func<T, bool>? shouldRaiseApiResult = null,
        GetRequestReturnMode returnMode = GetRequestReturnMode.CacheThenAPI)
    {
        return Observable.Create<T>(async observer =>
        {
            T? cachedItem = default;

            try
            {
                // A failed cache read is logged and leaves cachedItem at default, so the rest of
                // the method behaves as if there were no cached value.
                cachedItem = await TaskDispatcher.Instance
                    .Run(endpoint, ct => cacheQuery(ct))
                    .ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(new Exception("Observable.WithCache - Failed to get from cache", exception));
            }

            if (cachedItem != null)
            {
                // ApiOnly still reads the cache but never emits the cached value.
                if (returnMode is not GetRequestReturnMode.ApiOnly)
                {
                    if (onCachedResultReceived != null)
                    {
                        await onCachedResultReceived(cachedItem);
                    }
                    else
                    {
                        observer.OnNext(cachedItem);
                    }
                }

                // In CacheThenAPI mode, a cached hit completes the observer at once. The API
                // source is still subscribed below, but its item only refreshes the cache.
                if (returnMode == GetRequestReturnMode.CacheThenAPI)
                {
                    observer.OnCompleted();
                }
            }

            source.Subscribe(
                async item =>
                {
                    // This branch emits API items when there was no cached value or when the mode
                    // is not CacheThenAPI. For example, in CacheThenAPI with a cached hit, the
                    // subscriber gets the cached value and completion, and the API item is only
                    // stored.
                    if (cachedItem == null || returnMode != GetRequestReturnMode.CacheThenAPI)
                    {
                        if (returnMode == GetRequestReturnMode.ApiOnly)
                        {
                            if (onApiResultReceived != null)
                            {
                                await onApiResultReceived(item);
                            }
                            else
                            {
                                observer.OnNext(item);
                            }
                        }
                        else
                        {
                            // For modes other than ApiOnly, shouldRaiseApiResult filters API
                            // items. A rejected item is still emitted when nothing came from the
                            // cache, so the observer always gets some value.
                            if (shouldRaiseApiResult != null)
                            {
                                if (shouldRaiseApiResult(item))
                                {
                                    if (onApiResultReceived != null)
                                    {
                                        await onApiResultReceived(item);
                                    }
                                    else
                                    {
                                        observer.OnNext(item);
                                    }
                                }
                                else
                                {
                                    if (cachedItem == null)
                                    {
                                        if (onApiResultReceived != null)
                                        {
                                            await onApiResultReceived(item);
                                        }
                                        else
                                        {
                                            observer.OnNext(item);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (onApiResultReceived != null)
                                {
                                    await onApiResultReceived(item);
                                }
                                else
                                {
                                    observer.OnNext(item);
                                }
                            }
                        }

                        // Completion follows each API item that passes the outer check, whether or
                        // not that item was emitted.
                        observer.OnCompleted();
                    }

                    // The cache write runs for every API item in every mode, including items that
                    // were not emitted.
                    try
                    {
                        await TaskDispatcher.Instance
                            .Run(endpoint, ct => storeAction(ct, item))
                            .ConfigureAwait(false);
                    }
                    catch (Exception exception)
                    {
                        AppLogger.Instance.TrackException(new Exception("Observable.WithCache from - Failed to store in cache", exception));
                    }
                },
                exception =>
                {
                    AppLogger.Instance.TrackException(new Exception("Observable.WithCache from - Failed to get from API", exception));
                    // An API error is only surfaced when no cached value was emitted. Otherwise the
                    // cached value stands.
                    if (cachedItem == null || returnMode == GetRequestReturnMode.ApiOnly)
                    {
                        observer.OnError(exception);
                        observer.OnCompleted();
                    }
                });
            
            return Disposable.Empty;
        });
    }
}
