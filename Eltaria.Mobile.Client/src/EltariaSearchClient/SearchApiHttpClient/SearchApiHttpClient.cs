/*
 * Sends search GET requests to four endpoints through the shared ApiUtilities HTTP client and
 * returns the deserialized SearchResult. The methods share one shape. A loop guard checks
 * cancellation and client connection. When the guard passes, the method signals loading, builds
 * the query string, sends, parses and returns on the first pass. When it fails, the method returns
 * null without sending. Any exception is logged with the method, path and query object, then
 * rethrown. The finally block always signals loading false, even when no request went out.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.MyContent;
using static Eltaria.Mobile.Client.Events.HttpClientEvents;
using Eltaria.Mobile.Client.EltariaApiClient;
using Eltaria.Mobile.Client.EltariaApiClient.Client;
using Eltaria.Mobile.Client.EltariaSearchClient.Models;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Search.Models.ModelBinding;
using Eltaria.Search.Models.Search;

namespace Eltaria.Mobile.Client.EltariaSearchClient.SearchApiHttpClient
{
    public class SearchApiHttpClient
    {
        /// <summary>
        /// The single shared instance, created lazily by Instance.
        /// </summary>
        private static SearchApiHttpClient _instance;
        private static readonly object Instancelock = new object();

        public static SearchApiHttpClient Instance
        {
            get
            {
                // Double-checked locking. The outer check skips the lock once the instance exists.
                // The inner check stops two threads that both saw null from each creating an
                // instance.
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new SearchApiHttpClient();
                    }
                }

                return _instance;
            }
        }

        public async Task<SearchResult<EltariaPostSdo>> Search(SearchRequestModelBinding query, CancellationToken ct, bool addExternalContent = false)
        {

            var requestPath = "/internal-content/search?";
            // External content switches from the internal-content path to the posts path. Both
            // keep a trailing '?' before the query string is handed to CreateSearchRequest.
            if (addExternalContent)
            {
                requestPath = "/posts/search?";
            }

            try
            {
                // The body always returns, so this loop runs at most once and acts as a guard. If
                // cancellation is already requested or the client is disconnected, the method
                // returns null. The token is checked only here and is not passed to SendAsync.
                while (!ct.IsCancellationRequested && EltariaClient.Instance.IsClientConnected)
                {
                    // Loading is signalled true only when a request will be made. The finally
                    // block still signals false on every path.
                    SignalLoading(true);


                    var queryParameters = query.AsQueryParameters();

                    using (var requestMessage = ApiUtilities.CreateSearchRequest(requestPath, queryParameters))
                    {
                        // SendAsync receives no cancellation token, so a request that has started
                        // runs to completion.
                        var resultResponse = await ApiUtilities.GetWebApiHttpClient().SendAsync(requestMessage);
                        // The path, method and query string are handed over along with the
                        // response, so a failure can be described with the request that caused it.
                        var result = await ApiUtilities.GetMessageResultAsync<SearchResult<EltariaPostSdo>>(resultResponse, requestPath, "GET", queryParameters);
                        return result;
                    }

                }

                return null;
            }
            catch(Exception exception)
            {
                // The query object is logged as JSON. Then a bare throw rethrows the original
                // exception with its stack trace intact.
                EltariaApiErrorCodeHelper.LogException(exception, "GET", requestPath, query);
                throw;
            }
            finally
            {
                // This runs on every exit: a returned result, a null from the guard, or a rethrown
                // exception.
                SignalLoading(false);
            }
        }

        /// <summary>
        /// Same guard, logging and loading pattern as Search, against the fixed users path.
        /// </summary>
        public async Task<SearchResult<UserExtended>> SearchUsers(SearchRequestModelBinding query, CancellationToken ct)
        {
            const string requestPath = "/users/search?";

            try
            {
                while (!ct.IsCancellationRequested && EltariaClient.Instance.IsClientConnected)
                {
                    SignalLoading(true);

                    var queryParameters = query.AsQueryParameters();

                    using (var requestMessage = ApiUtilities.CreateSearchRequest(requestPath, queryParameters))
                    {
                        var resultResponse = await ApiUtilities.GetWebApiHttpClient().SendAsync(requestMessage);
                        var result = await ApiUtilities.GetMessageResultAsync<SearchResult<UserExtended>>(resultResponse, requestPath, "GET", queryParameters);
                        return result;
                    }

                }

                return null;
            }
            catch (Exception exception)
            {
                EltariaApiErrorCodeHelper.LogException(exception, "GET", requestPath, query);
                throw;
            }
            finally
            {
                SignalLoading(false);
            }
        }

        /// <summary>
        /// Same pattern as Search, against the fixed manage path and always with internal content.
        /// </summary>
        public async Task<SearchResult<EltariaPostSdo>> SearchForAdmin(SearchRequestModelBinding query, CancellationToken ct)
        {
            const string requestPath = "/internal-content/manage?";

            try
            {
                while (!ct.IsCancellationRequested && EltariaClient.Instance.IsClientConnected)
                {
                    SignalLoading(true);
                    
                    var queryParameters = query.AsQueryParameters();

                    using (var requestMessage = ApiUtilities.CreateSearchRequest(requestPath, queryParameters))
                    {
                        var resultResponse = await ApiUtilities.GetWebApiHttpClient().SendAsync(requestMessage);
                        var result = await ApiUtilities.GetMessageResultAsync<SearchResult<EltariaPostSdo>>(resultResponse, requestPath, "GET", queryParameters);
                        return result;
                    }

                }

                return null;
            }
            catch (Exception exception)
            {
                EltariaApiErrorCodeHelper.LogException(exception, "GET", requestPath, query);
                throw;
            }
            finally
            {
                SignalLoading(false);
            }
        }
        /// <summary>
        /// Same pattern as the other searches, but the results deserialize as MyContentPostSdo.
        /// </summary>
        public async Task<SearchResult<MyContentPostSdo>> SearchForMyContents(SearchRequestModelBinding query, CancellationToken ct)
        {
            const string requestPath = "/internal-content/mycontents?";

            try
            {
                while (!ct.IsCancellationRequested && EltariaClient.Instance.IsClientConnected)
                {
                    SignalLoading(true);

                    var queryParameters = query.AsQueryParameters();

                    using (var requestMessage = ApiUtilities.CreateSearchRequest(requestPath, queryParameters))
                    {
                        var resultResponse = await ApiUtilities.GetWebApiHttpClient().SendAsync(requestMessage);
                        var result = await ApiUtilities.GetMessageResultAsync<SearchResult<MyContentPostSdo>>(resultResponse, requestPath, "GET", queryParameters);
                        return result;
                    }

                }

                return null;
            }
            catch (Exception exception)
            {
                EltariaApiErrorCodeHelper.LogException(exception, "GET", requestPath, query);
                throw;
            }
            finally
            {
                SignalLoading(false);
            }
        }

        /// <summary>
        /// No loading events are raised when the current payload is marked IsDroid. Otherwise
        /// OnHttpDataRequest is raised with this client as sender. The null-conditional call makes
        /// it a no-op when nothing is subscribed.
        /// </summary>
        private void SignalLoading(bool isLoading)
        {
            if (EltariaApiSecurity.Instance.CurrentApiPayload.IsDroid)
                return;

            EltariaClient.Instance.OnHttpDataRequest?.Invoke(this, new HttpDataLoadingEvent(isLoading));
        }

    }
}
