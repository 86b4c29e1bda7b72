/*
 * Sends GET, DELETE, POST and PUT requests to the web API through the shared client from
 * ApiUtilities, and returns the typed result that GetMessageResultAsync builds from the response.
 * Each method builds its request with ApiUtilities, sends it and disposes the message. Loading
 * events are raised at the start of a request and again in finally. Failures reach the caller,
 * including the exceptions GetMessageResultAsync throws for 401 and 403, so no unauthorized event
 * is raised here. Only GetAsync takes a cancellation token, and only PingApi hides failures.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using static Eltaria.Mobile.Client.Events.HttpClientEvents;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;

namespace Eltaria.Mobile.Client.EltariaApiClient.Client
{
    /// <summary>
    /// Unlike ApiHttpClient, this client skips the connection check and rethrows every error,
    /// logging everything except socket failures.
    /// </summary>
    public class SimpleHttpClient
    {
        //Lazy Pattern single instance
        private static SimpleHttpClient _instance;
        private static readonly object Instancelock = new object();

        /// <summary>
        /// The constructor is public, so this is not the only possible instance; the class holds no
        /// instance state, so any instance behaves the same.
        /// </summary>
        public static SimpleHttpClient Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new SimpleHttpClient();
                        }
                    }
                }
                return _instance;
            }
        }
        #region GET, POST, PUT, DELETE Methods
        public async Task<T> GetAsync<T>(string methodPath, CancellationToken ct, IEnumerable<KeyValuePair<string, string>> queryParameters = null, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        {
            try
            {
                // Runs at most once, because the body always returns; a cancelled token gives
                // default(T).
                while (!ct.IsCancellationRequested)
                {
                    // This call is inside the try, so the finally block pairs it with a false
                    // signal, even when building or sending the request throws.
                    SignalLoading(true);
                    using (var requestMessage =
                        ApiUtilities.CreateGetRequest(methodPath, queryParameters, additionalHeaders, isSecured))
                    {
                        // The token is not passed to SendAsync, so cancelling after this point
                        // does not stop the request.
                        var result = await ApiUtilities.GetMessageResultAsync<T>(await (ApiUtilities.GetWebApiHttpClient().SendAsync(requestMessage)), methodPath, "GET", queryParameters);
                        return result;
                    }
                }
                // Reached only when the token was already cancelled; finally still signals false
                // even though no true was sent.
                return default(T);
            }
            catch (SocketException)
            {
                // This clause must come before the general catch, because C# rejects a specific
                // catch after a broader one; it keeps socket errors out of the log.
                throw;
            }
            catch (Exception e)
            {
                
                // This also covers the exceptions GetMessageResultAsync throws for 401, 403 and
                // other non-success statuses, which are logged and then rethrown unchanged.
                EltariaApiErrorCodeHelper.LogException(e, "GET", methodPath, queryParameters);
                throw;
            }
            finally
            {
                SignalLoading(false);
            }
        }

        public async Task<T> DeleteAsync<T>(string methodPath, IEnumerable<KeyValuePair<string, string>> queryParameters = null, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        {
            try
            {
                // No connection or cancellation check is made, so the request is always sent and
                // any failure reaches the caller.
                SignalLoading(true);

                using (var requestMessage =
                    ApiUtilities.CreateDeleteRequest(methodPath, queryParameters, additionalHeaders, isSecured))
                {
                    var result = await ApiUtilities.GetMessageResultAsync<T>(await (ApiUtilities.GetWebApiHttpClient().SendAsync(requestMessage)), methodPath, "DELETE", queryParameters);
                    return result;
                }
            }
            catch (SocketException)
            {
                throw;
            }
            catch (Exception e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "DELETE", methodPath, queryParameters);
                throw;
            }

            finally
            {
                SignalLoading(false);
            }
        }

        public async Task<T> PostAsync<T>(string methodPath, object objectToPost, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        {

            try
            {
                SignalLoading(true);

                // If serializing objectToPost fails, the request gets null content and is sent
                // with no body.
                using (var requestMessage = ApiUtilities.CreatePostRequest(methodPath, objectToPost, additionalHeaders, isSecured))
                {
                    var result = await ApiUtilities.GetMessageResultAsync<T>(await (ApiUtilities.GetWebApiHttpClient().SendAsync(requestMessage)), methodPath, "POST", objectToPost);
                    return result;
                }

            }

            catch (SocketException)
            {
                throw;
            }
            catch (Exception e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "POST", methodPath, objectToPost);
                throw;
            }

            finally
            {
                SignalLoading(false);
            }
        }

        public async Task<T> PutAsync<T>(string methodPath, object objectToPut, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        {

            try
            {
                SignalLoading(true);

                using (var requestMessage =
                    ApiUtilities.CreatePutRequest(methodPath, objectToPut, additionalHeaders, isSecured))
                {
                    // A 204 response, or an empty 200 body, gives default(T), or true when T is
                    // bool.
                    var result = await ApiUtilities.GetMessageResultAsync<T>(await (ApiUtilities.GetWebApiHttpClient().SendAsync(requestMessage)), methodPath, "PUT", objectToPut);
                    return result;
                }

            }
            catch (SocketException)
            {

                throw;
            }
            catch (Exception e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "PUT", methodPath, objectToPut);
                throw;
            }

            finally
            {
                SignalLoading(false);
            }
        }

        #endregion


        /// <summary>
        /// Fire-and-forget check; every failure is swallowed, and the result is discarded.
        /// </summary>
        public async Task PingApi()
        {
            try
            {

                // With isSecured false the Authorization header is left out, and an empty 200 body
                // yields true. GetAsync logs any failure except a socket error before the catch
                // below swallows it.
                var notification = await this.GetAsync<bool>("Testing/Ping", CancellationToken.None, isSecured: false);
            }
            catch { }
        }

        
        public SimpleHttpClient()
        {

        }

        private void SignalLoading(bool isLoading)
        {
                       // Both the start and the end signal are skipped on Android, so loading
                       // listeners there receive nothing from this client.
                       if (EltariaApiSecurity.Instance.CurrentApiPayload.IsDroid) return;

            // Listeners receive this client as the sender, not the ApiHttpClient instance.
            EltariaClient.Instance.OnHttpDataRequest?.Invoke(this, new HttpDataLoadingEvent(isLoading));
        }
    }
}
