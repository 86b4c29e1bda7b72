/*
 * Sends GET search requests to four server endpoints and turns each response into a typed
 * SearchResult, through one lazily created shared instance. Every search method follows the same
 * path. It checks the cancellation token and the EltariaClient connection, raises the loading
 * signal, and builds the request from the binding model's query parameters through
 * WebApiUtilities. It then sends the request with the shared HttpClient and hands the response to
 * GetMessageResultAsync. Exceptions are logged and become a null result, and the finally block
 * calls SignalLoading(false) on every exit.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.MyContent;
using Eltaria.DataObject.User.Common;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using static Eltaria.Mobile.Client.Events.HttpClientEvents;
using Eltaria.Mobile.Client.Extensions.Search;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Logger;
using Eltaria.Search.Models.ModelBinding;
using Eltaria.Search.Models.Search;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Client.Clients
{
    public class SearchApiHttpClient
    {
        /// <summary>
        /// Guards creation of the single instance so concurrent first reads of Instance cannot each
        /// construct one.
        /// </summary>
        private static readonly object Instancelock = new object();

        private static SearchApiHttpClient _instance;
        public static SearchApiHttpClient Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists, and the inner check
                // stops a second thread that also passed the outer check from replacing the
                // instance.
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new SearchApiHttpClient();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// addExternalContent picks the endpoint: false searches "/internal-content/search?", and
        /// true searches "/posts/search?".
        /// </summary>
        public async Task<SearchResult<EltariaPostSdo>?> Search(SearchRequestModelBinding query, CancellationToken ct, bool addExternalContent = false)
        {
            string requestPath = "/internal-content/search?";
            if (addExternalContent)
                requestPath = "/posts/search?";

            // Logged before the try block, so the chosen path is recorded even when no request is
            // sent.
            WebApiUtilities.DebugClient("GET - SEARCH ", requestPath);

            try
            {
                // The loop body returns on its first pass, so this acts as a guard that sends at
                // most one request. The token is only checked here and is not passed to SendAsync,
                // so cancelling later does not abort a request already in flight.
                while (!ct.IsCancellationRequested && EltariaClient.Instance.IsClientConnected)
                {
                    // Raised inside the guard, but the finally block clears the signal even when
                    // the guard fails and this line never runs.
                    SignalLoading(true);

                    var queryParams = query.AsQueryParameters();

                    // Disposing the request message after the result is read releases it on both
                    // the success path and the exception path.
                    using (var requestMessage = WebApiUtilities.CreateSearchRequest(requestPath, queryParams))
                    {
                        var client = WebApiUtilities.GetWebApiHttpClient();

                        var responseMessage = await client.SendAsync(requestMessage);

                        // The path, verb and parameters are passed along with the response, and
                        // the typed result is returned as is.
                        var result = await WebApiUtilities.GetMessageResultAsync<SearchResult<EltariaPostSdo>>(responseMessage, requestPath, "GET", queryParams);

                        return result;
                    }
                }
                // Reached when the token was already cancelled or the client is not connected. The
                // caller gets the same null as on an exception, so the two cases cannot be told
                // apart.
                return null;
            }
            catch (Exception ex)
            {
                // The original binding model, not the derived query parameters, is logged with the
                // verb and path.
                EltariaApiErrorCodeHelper.LogException(ex, "GET", requestPath, query);
                return null;
            }
            finally
            {
                SignalLoading(false);
            }
        }

        /// <summary>
        /// Same guard, request and null-on-failure flow as Search, against the user search endpoint
        /// with UserExtended results.
        /// </summary>
        public async Task<SearchResult<UserExtended>?> SearchUsers(SearchRequestModelBinding query, CancellationToken ct)
        {
            try
            {
                while (!ct.IsCancellationRequested && EltariaClient.Instance.IsClientConnected)
                {
                    SignalLoading(true);

                    var queryParams = query.AsQueryParameters();

                    using (var requestMessage = WebApiUtilities.CreateSearchRequest("/users/search?", queryParams))
                    {
                        var client = WebApiUtilities.GetWebApiHttpClient();

                        var responseMessage = await client.SendAsync(requestMessage);

                        var result = await WebApiUtilities.GetMessageResultAsync<SearchResult<UserExtended>>(responseMessage, "/users/search?", "GET", queryParams);

                        return result;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                EltariaApiErrorCodeHelper.LogException(ex, "GET", "/users/search?", query);
                return null;
            }
            finally
            {
                SignalLoading(false);
            }
        }

        /// <summary>
        /// Same flow as Search, against the manage endpoint, with no option to switch paths.
        /// </summary>
        public async Task<SearchResult<EltariaPostSdo>?> SearchForAdmin(SearchRequestModelBinding query, CancellationToken ct)
        {
            try
            {
                while (!ct.IsCancellationRequested && EltariaClient.Instance.IsClientConnected)
                {
                    SignalLoading(true);

                    var queryParams = query.AsQueryParameters();

                    using (var requestMessage = WebApiUtilities.CreateSearchRequest("/internal-content/manage?", queryParams))
                    {
                        var client = WebApiUtilities.GetWebApiHttpClient();

                        var responseMessage = await client.SendAsync(requestMessage);

                        var result = await WebApiUtilities.GetMessageResultAsync<SearchResult<EltariaPostSdo>>(responseMessage, "/internal-content/manage?", "GET", queryParams);

                        return result;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                EltariaApiErrorCodeHelper.LogException(ex, "GET", "/internal-content/manage?", query);
                return null;
            }
            finally
            {
                SignalLoading(false);
            }
        }

        /// <summary>
        /// Same flow as Search, but results deserialize as MyContentPostSdo from the mycontents
        /// endpoint.
        /// </summary>
        public async Task<SearchResult<MyContentPostSdo>?> SearchForMyContents(SearchRequestModelBinding query, CancellationToken ct)
        {
            try
            {
                while (!ct.IsCancellationRequested && EltariaClient.Instance.IsClientConnected)
                {
                    SignalLoading(true);

                    var queryParams = query.AsQueryParameters();

                    using (var requestMessage = WebApiUtilities.CreateSearchRequest("/internal-content/mycontents?", queryParams))
                    {
                        var client = WebApiUtilities.GetWebApiHttpClient();

                        var responseMessage = await client.SendAsync(requestMessage);

                        var result = await WebApiUtilities.GetMessageResultAsync<SearchResult<MyContentPostSdo>>(responseMessage, "/internal-content/mycontents?", "GET", queryParams);

                        return result;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                EltariaApiErrorCodeHelper.LogException(ex, "GET", "/internal-content/mycontents?", query);
                return null;
            }
            finally
            {
                SignalLoading(false);
            }
        }

        /// <summary>
        /// Skips the event entirely when the current API payload reports IsDroid. Otherwise it
        /// raises OnHttpDataRequest with this client as sender, and with no subscribers the
        /// null-conditional invoke does nothing.
        /// </summary>
        private void SignalLoading(bool isLoading)
        {
            if (EltariaApiSecurity.Instance.CurrentApiPayload.IsDroid)
                return;

            EltariaClient.Instance.OnHttpDataRequest?.Invoke(this, new HttpDataLoadingEvent(isLoading));
        }
    }
}
