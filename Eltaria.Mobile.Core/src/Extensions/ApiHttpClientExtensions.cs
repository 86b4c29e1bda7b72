/*
 * Wraps the web API client's GET and POST calls as observables that emit one value per
 * subscription and then complete. If ResilienceService reports no connection, the default of T is
 * emitted and the client is never called. Otherwise the request runs through TaskDispatcher under
 * the path, and any exception is swallowed and replaced by default. A subscriber therefore cannot
 * tell being offline, a failed call and a genuine default response apart. Each new subscription
 * repeats both the connection check and the request.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Core.Resilience;
using Eltaria.Mobile.Core.Resilience.Models;
using Eltaria.Mobile.Core.Services.Resilience;

namespace Eltaria.Mobile.Core.Extensions;

public static class ApiHttpClientExtensions
{
    /// <summary>
    /// The client receives the token that TaskDispatcher supplies as innerCt, together with the
    /// optional query parameters and extra headers.
    /// </summary>
    public static IObservable<T> ObservableGet<T>(this WebApiHttpClient client, System.Threading.CancellationToken ct, string path,
        IEnumerable<KeyValuePair<string, string>> queryParameters = null, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null)
    {
        return Observable.Create<T>(async observer =>
        {
            if (!ResilienceService.Instance.IsConnected)
            {
                observer.OnNext(default);
                observer.OnCompleted();
            }
            else
            {
                T result;
                try
                {
                    result = await TaskDispatcher.Instance.Run(path, innerCt => client.GetAsync<T>(path, innerCt, queryParameters, additionalHeaders))
                        .ConfigureAwait(false);
                }
                catch (Exception)
                {
                    result = default;
                }

                observer.OnNext(result);
                observer.OnCompleted();
            }

            // The work has already finished when this is returned, so disposing a subscription
            // early cancels nothing.
            return System.Reactive.Disposables.Disposable.Empty;
        });
    }

    public static IObservable<T> ObservablePost<T>(this WebApiHttpClient client, string path, object objectToPost,
        IEnumerable<KeyValuePair<string, string>> additionalHeaders = null)
    {
        return Observable.Create<T>(async observer =>
        {
            if (!ResilienceService.Instance.IsConnected)
            {
                observer.OnNext(default);
                observer.OnCompleted();
            }
            else
            {
                T result;
                try
                {
                    // This follows the same flow as the GET, with objectToPost as the body and any
                    // exception mapped to default below.
                    result = await TaskDispatcher.Instance.Run(path, ct => client.PostAsync<T>(path, objectToPost, additionalHeaders))
                        .ConfigureAwait(false);
                }
                catch (Exception)
                {
                    result = default;
                }

                observer.OnNext(result);
                observer.OnCompleted();
            }
                
            return System.Reactive.Disposables.Disposable.Empty;
        });
    }
}
