/*
 * Posts a request's ObjectToPost to an Azure Functions client and exposes the outcome as an
 * observable TResult that carries the original request, instead of raising errors. With no auth
 * token it completes without a value, and when offline it emits a failed result without sending
 * anything. Otherwise the call runs through TaskDispatcher under the path, wrapped in a Polly
 * wait-and-retry policy when retryCount is positive. Exactly one result is emitted before
 * completion on every path that gets past the token check.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Polly;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Resilience;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Resilience;
using Eltaria.Mobile.Core.Resilience.Models;
using Eltaria.Mobile.Core.Services.Resilience;

namespace Eltaria.Mobile.Core.Extensions;

public static class AzureFunctionsHttpClientExtensions
{
    /// <summary>
    /// exceptionPredicate chooses which exceptions are retried, and below it also decides whether
    /// an API error counts as a failure. With the defaults, a call that keeps failing is tried 4
    /// times in all (1 + 3 retries) with 5 seconds between tries, about 15 seconds of waiting.
    /// </summary>
    public static IObservable<TResult> ResilientPost<TRequest, TResult, TObject, TControllerResponse>
        (this AzureFunctionsHttpClient client, string path, TRequest request, Func<Exception, bool> exceptionPredicate = null,
            int retryCount = 3, int sleepDurationInSeconds = 5, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null)
        where TRequest : IResilientPostRequest<TObject>
        where TResult : IResilientHttpResult<TRequest, TControllerResponse>, new()
        where TControllerResponse : class

    {
        return Observable.Create<TResult>(async observer =>
        {
            // Subscribers get only completion here, so anyone awaiting a value sees an empty
            // sequence.
            if (EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken is null)
            {
                observer.OnCompleted();
                return System.Reactive.Disposables.Disposable.Empty;
            }
            
            if (!ResilienceService.Instance.IsConnected)
            {
                observer.OnNext(new TResult { IsSuccess = false, Request = request, Response = null });
                observer.OnCompleted();
                return System.Reactive.Disposables.Disposable.Empty;
            }
            
            try
            {
                TControllerResponse controllerResponse;
                if (retryCount > 0)
                {
                    // Every retry waits the same fixed sleepDurationInSeconds, because the attempt
                    // number passed to the delay function is ignored.
                    var retryPolicy = exceptionPredicate is not null
                        ? Policy.Handle<Exception>(exceptionPredicate).WaitAndRetryAsync(retryCount,
                            _ => TimeSpan.FromSeconds(sleepDurationInSeconds))
                        : Policy.Handle<Exception>().WaitAndRetryAsync(retryCount, _ => TimeSpan.FromSeconds(sleepDurationInSeconds));
                    // The retry loop sits inside a single dispatcher call, so every try is made
                    // under the same path entry.
                    controllerResponse = await TaskDispatcher.Instance.Run(path, 
                        async innerCt => await retryPolicy.ExecuteAsync(() => client.PostAsync<TControllerResponse>(path, (object)request.ObjectToPost)))
                        .ConfigureAwait(false);
                }
                else
                {
                    controllerResponse = await TaskDispatcher.Instance.Run(path, innerCt => client.PostAsync<TControllerResponse>(path, (object)request.ObjectToPost))
                        .ConfigureAwait(false);
                }

                observer.OnNext(new TResult { IsSuccess = controllerResponse.IsSuccess(), Request = request, Response = controllerResponse });
            }
            catch (EltariaApiException ex)
            {
                // An Unauthorized inner HTTP status is reported as IsSuccess true with no response
                // and the error attached.
                if (ex.InnerException is SimpleHttpException hView && hView.StatusCode == HttpStatusCode.Unauthorized)
                {
                    observer.OnNext(new TResult { IsSuccess = true, Request = request, Response = null, Error = ex });
                }
                else if (exceptionPredicate is not null && !exceptionPredicate.Invoke(ex))
                {
                    observer.OnNext(new TResult { IsSuccess = true, Request = request, Response = null, Error = ex });
                }
                else
                {
                    // API errors that match the predicate, or any API error when no predicate is
                    // given, count as failures once retries are used up.
                    observer.OnNext(new TResult { IsSuccess = false, Request = request, Response = null, Error = ex });
                }
            }
            catch (Exception ex)
            {
                // Errors other than API exceptions are logged and reported as failures, with Error
                // left null.
                AppLogger.Instance.TrackException(ex);
                observer.OnNext(new TResult { IsSuccess = false, Request = request, Response = null, Error = null });
            }

            // Every path past the token check reaches this completion, including both catch
            // blocks.
            observer.OnCompleted();
            return System.Reactive.Disposables.Disposable.Empty;
        });
    }
}
