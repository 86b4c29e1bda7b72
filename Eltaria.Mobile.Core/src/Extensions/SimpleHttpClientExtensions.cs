/*
 * Wraps POST and DELETE calls on the web API client in observables that retry failures with a
 * fixed delay through Polly. Each outcome is folded into a result object carrying IsSuccess, the
 * request, the response and any API error. Exceptions never reach OnError: they are caught and
 * turned into results, and non-API exceptions are logged. POST runs through the task dispatcher
 * keyed by the path, while DELETE awaits the client directly.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Polly;
using Polly.Retry;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Resilience;
using Eltaria.Mobile.Core.Resilience.Models;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Common.Models.Resilience;
using Eltaria.DataObject.Resilience;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class SimpleHttpClientExtensions
    {
        public static IObservable<TResult> ResilientPost<TRequest, TResult, TObject, TControllerResponse>(
            this SimpleWebApiHttpClient client,
            string path,
            TRequest request,
            Func<Exception, bool> exceptionPredicate = null,
            int retryCount = 3,
            int sleepDurationInSeconds = 5,
            IEnumerable<KeyValuePair<string, string>> additionalHeaders = null) 
            where TRequest : IResilientPostRequest<TObject> where TResult : IResilientHttpResult<TRequest, TControllerResponse>, new() where TControllerResponse : class
        {
            // The async factory runs once per subscription, so two subscriptions send the request
            // twice. The returned disposable does nothing, so unsubscribing does not cancel a call
            // in flight.
            return Observable.Create<TResult>(async (observer) =>
            {
                // Without an auth token the sequence completes with no result, so subscribers see
                // only completion.
                if (EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken == null)
                {
                    observer.OnCompleted();
                    return Disposable.Empty;
                }

                if(ResilienceService.Instance.IsConnected is false)
                {
                    observer.OnNext(new TResult() { IsSuccess = false, Request = request, Response = null });
                }

                try
                {
                    TControllerResponse response; 
                    // Polly counts retries after the first try. With the defaults 3 and 5, a
                    // failing call runs up to four times with 5 s pauses, about 15 s in all,
                    // before the last exception reaches the catch blocks.
                    if (retryCount > 0)
                    {
                        AsyncRetryPolicy retryPolicy;

                        if (exceptionPredicate != null)
                        {
                            // With a predicate, only exceptions it accepts are retried; any other
                            // exception goes straight to the catch blocks.
                            retryPolicy = Policy
                            .Handle<Exception>(exceptionPredicate)
                            .WaitAndRetryAsync(retryCount, retryAttempt => TimeSpan.FromSeconds(sleepDurationInSeconds));
                        }
                        else
                        {
                            retryPolicy = Policy
                           .Handle<Exception>()
                           .WaitAndRetryAsync(retryCount, retryAttempt => TimeSpan.FromSeconds(sleepDurationInSeconds));
                        }

                        // All attempts, pauses included, run inside one dispatcher task keyed by
                        // the path.
                        response = await TaskDispatcher.Instance.Run(path, (innerCt) => retryPolicy.ExecuteAsync(
                            () => client.PostAsync<TControllerResponse>(path, request.ObjectToPost, additionalHeaders)))
                            .ConfigureAwait(false);
                    }
                    else
                    {
                        response = await TaskDispatcher.Instance.Run(
                            path,
                            (innerCt) => client.PostAsync<TControllerResponse>(path, request.ObjectToPost, additionalHeaders))
                            .ConfigureAwait(false);
                    }

                    // A call that returns without throwing counts as success only if the
                    // response's IsSuccess check passes. The response is attached either way.
                    observer.OnNext(new TResult() { IsSuccess = response.IsSuccess(), Request = request, Response = response });
                }
                catch (EltariaApiException apiException)
                {
                    // An API error whose inner HTTP exception carries 401 Unauthorized is reported
                    // with IsSuccess true and the exception in Error. Callers must therefore check
                    // Error as well as IsSuccess.
                    if ((apiException.InnerException as SimpleHttpException)?.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        observer.OnNext(new TResult() { IsSuccess = true, Request = request, Response = null, Error = apiException });
                    }
                    else if (exceptionPredicate == null || exceptionPredicate(apiException))
                    {
                        observer.OnNext(new TResult() { IsSuccess = false, Request = request, Response = null, Error = apiException });
                    }
                    else
                    {
                        // API errors the predicate rejects were not retried and are reported as
                        // success with the error attached.
                        observer.OnNext(new TResult() { IsSuccess = true, Request = request, Response = null, Error = apiException });
                    }
                }
                catch (Exception e)
                {
                    // Non-API exceptions are logged and reported as failures with Error null, so
                    // the result does not show their cause.
                    AppLogger.Instance.TrackException(e);
                    observer.OnNext(new TResult() { IsSuccess = false, Request = request, Response = null, Error = null });
                }

                // Every path through the try or a catch ends here, so the sequence completes
                // instead of signalling OnError.
                observer.OnCompleted();
                return Disposable.Empty;
            });
        }

        /// <summary>
        /// Follows the ResilientPost pattern for DELETE, but has no auth-token check and no
        /// predicate, so every exception type is retried. The request goes out as query parameters
        /// from ToQueryParameters.
        /// </summary>
        public static IObservable<TResult> ResilientDelete<TRequest, TResult, TControllerResponse>(
            this SimpleWebApiHttpClient client,
            string path,
            TRequest request,
            int retryCount = 3,
            int sleepDurationInSeconds = 5,
            IEnumerable<KeyValuePair<string, string>> additionalHeaders = null)
            where TRequest : IResilientDeleteRequest where TResult : IResilientHttpResult<TRequest, TControllerResponse>, new() where TControllerResponse : class
        {
            return Observable.Create<TResult>(async (observer) =>
            {
                if(ResilienceService.Instance.IsConnected is false)
                {
                    observer.OnNext(new TResult() { IsSuccess = false, Request = request, Response = null });
                }

                try
                {
                    TControllerResponse response;

                    if(retryCount > 0)
                    {
                        var retryPolicy = Policy
                        .Handle<Exception>()
                        .WaitAndRetryAsync(retryCount, retryAttempt => TimeSpan.FromSeconds(sleepDurationInSeconds));

                        // Called without the task dispatcher; the retry count and delay follow the
                        // same rules as the POST path.
                        response = await retryPolicy.ExecuteAsync(() => client.DeleteAsync<TControllerResponse>(
                        path,
                        request.ToQueryParameters(), 
                        additionalHeaders)).ConfigureAwait(false);
                    }
                    else
                    {
                        response = await client.DeleteAsync<TControllerResponse>(
                        path,
                        request.ToQueryParameters(),
                        additionalHeaders).ConfigureAwait(false);
                    }

                    observer.OnNext(new TResult() { IsSuccess = response.IsSuccess(), Request = request, Response = response });
                }
                catch (EltariaApiException apiException)
                {
                    // Every API error here, including 401, is reported as a failure.
                    observer.OnNext(new TResult() { IsSuccess = false, Request = request, Response = null, Error = apiException });
                }
                catch (Exception e)
                {
                    AppLogger.Instance.TrackException(e);
                    observer.OnNext(new TResult() { IsSuccess = false, Request = request, Response = null, Error = null });
                }

                observer.OnCompleted();
                return Disposable.Empty;
            });
        }
    }
}
