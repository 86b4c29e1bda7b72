/*
 * Sends GET, DELETE, POST and PUT calls to the web API and turns transport and API failures into
 * default results or events. Each verb method builds a request with ApiUtilities and sends it on
 * the shared HttpClient from GetWebApiHttpClient. ApiUtilities.GetMessageResultAsync then either
 * deserializes the body or throws. A request is sent only when EltariaClient reports the client as
 * connected, and SignalLoading raises start and stop loading events around the call. An
 * EltariaApiException whose inner SimpleHttpException carries 401 becomes an
 * OnHttpUnauthorizedEvent instead of being thrown. AcknowledgeNotification follows the same
 * pattern but posts without a bearer token on a freshly built client.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.AccountResources;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Notifications;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResult;
using Newtonsoft.Json;
using static Eltaria.Mobile.Client.Events.HttpClientEvents;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Client.EltariaApiClient.Client
{
    public class ApiHttpClient
    {
        //Lazy Pattern single instance
        private static ApiHttpClient _instance;
        /// <summary>
        /// Guards creation of _instance so concurrent first reads of Instance share one object.
        /// </summary>
        private static readonly object Instancelock = new object();

        public static ApiHttpClient Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The second null check inside the lock stops a thread that waited on the lock
                    // from replacing an instance another thread just created.
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new ApiHttpClient();
                        }
                    }
                }
                return _instance;
            }
        }
        #region GET, POST, PUT, DELETE Methods
        /// <summary>
        /// Only GET takes a CancellationToken; it is checked before sending, and SendAsync is
        /// called without it.
        /// </summary>
        public async Task<T> GetAsync<T>(string methodPath, CancellationToken ct, IEnumerable<KeyValuePair<string, string>> queryParameters = null, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        {
            try
            {


                // The body returns on its first pass, so at most one request is sent. If the token
                // is already cancelled or the client is disconnected, control falls through to
                // default(T).
                while (!ct.IsCancellationRequested && EltariaClient.Instance.IsClientConnected)
                {
                    // The start signal is raised only when a request is about to go out, while the
                    // finally block raises the stop signal on every exit path.
                    SignalLoading(true);
                    using (var requestMessage =
                        ApiUtilities.CreateGetRequest(methodPath, queryParameters, additionalHeaders, isSecured))
                    {
                        // The inner await sends the request. GetMessageResultAsync then returns a
                        // value for 200 or 204 and throws for any other status, which lands in the
                        // catch blocks below.
                        var result = await ApiUtilities.GetMessageResultAsync<T>(await (ApiUtilities.GetWebApiHttpClient().SendAsync(requestMessage)), methodPath, "GET", queryParameters);
                        return result;
                    }
                }
                return default(T);


            }
            catch (WebException e)
            {
                // Network-level failures are logged and swallowed, so the caller gets the same
                // default(T) as for an empty or 204 response.
                EltariaApiErrorCodeHelper.LogException(e, "GET", methodPath, queryParameters);
                return default(T);
            }

            catch (HttpRequestException e)
            {
                // An exception with no InnerException is treated as not a security exception.
                var isSecurityException = e.InnerException?.GetType() == typeof(AuthenticationException);
                EltariaApiErrorCodeHelper.LogException(e, "GET", methodPath, queryParameters);
                return default(T);

            }
            catch (SocketException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "GET", methodPath, queryParameters);
                return default(T);

            }
            catch (OperationCanceledException)
            {
                // Cancellation, including the TaskCanceledException HttpClient raises on timeout,
                // returns default(T) without logging.
                return default(T);
            }

            catch (EltariaApiException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "GET", methodPath, queryParameters);
                // Only a 401 in the inner SimpleHttpException is absorbed. A 403 and every other
                // API error is rethrown to the caller after logging.
                if (!(e.InnerException is SimpleHttpException innerHttpException) || innerHttpException.StatusCode != HttpStatusCode.Unauthorized)
                {
                    throw;
                }

                var debounceHandling = true;
                // GET gets the error code by parsing the inner exception's message as an
                // ApiErrorCode name, whereas the other verbs read e.ApiError. A message that does
                // not parse leaves debounceHandling true.
                if (Enum.TryParse<Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors.ApiErrorCode>(innerHttpException.Message, out var apiErrorCode))
                {
                    if (apiErrorCode == Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors.ApiErrorCode.AccountUserActionForbidden)
                    {
                        debounceHandling = false;

                    }
                }
                // Listeners receive the path and the debounce flag. With no subscriber, the 401 is
                // only logged and default(T) is returned.
                EltariaClient.Instance.OnHttpUnauthorizedEvent?.Invoke(this, new HttpUnauthorizedEvent(debounceHandling, methodPath));

                return default(T);
            }
            catch (Exception e)
            {
                // Anything not matched above is logged and rethrown with its original stack;
                // finally still clears the loading state.
                EltariaApiErrorCodeHelper.LogException(e, "GET", methodPath, queryParameters);
                throw;
            }
            finally
            {
                SignalLoading(false);
            }
        }



        /// <summary>
        /// Same flow as GetAsync, but with a single connection check instead of a loop and no
        /// cancellation token; query parameters are appended to the URL.
        /// </summary>
        public async Task<T> DeleteAsync<T>(string methodPath, IEnumerable<KeyValuePair<string, string>> queryParameters = null, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        {
            try
            {

                if (EltariaClient.Instance.IsClientConnected)
                {
                    SignalLoading(true);
                    using (var requestMessage =
                        ApiUtilities.CreateDeleteRequest(methodPath, queryParameters, additionalHeaders, isSecured))
                    {
                        var result = await ApiUtilities.GetMessageResultAsync<T>(await (ApiUtilities.GetWebApiHttpClient().SendAsync(requestMessage)), methodPath, "DELETE", queryParameters);
                        return result;
                    }
                }

                return default(T);
            }
            catch (WebException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "DELETE", methodPath, queryParameters);
                return default(T);
            }
            catch (HttpRequestException e)
            {
                var isSecurityException = e.InnerException?.GetType() == typeof(AuthenticationException);
                EltariaApiErrorCodeHelper.LogException(e, "DELETE", methodPath, queryParameters);
                return default(T);
            }
            catch (SocketException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "DELETE", methodPath, queryParameters);
                return default(T);

            }
            catch (TaskCanceledException)
            {
                return default(T);
            }
            catch (EltariaApiException e)
            {

                EltariaApiErrorCodeHelper.LogException(e, "DELETE", methodPath, queryParameters);
                if (!(e.InnerException is SimpleHttpException innerHttpException) || innerHttpException.StatusCode != HttpStatusCode.Unauthorized)
                {
                    throw;
                }

                // debounceHandling is false only when the exception's ApiError is
                // AccountUserActionForbidden.
                var debounceHandling = e.ApiError != Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors.ApiErrorCode.AccountUserActionForbidden ? true : false;
                EltariaClient.Instance.OnHttpUnauthorizedEvent?.Invoke(this, new HttpUnauthorizedEvent(debounceHandling, methodPath));

                return default(T);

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

        /// <summary>
        /// objectToPost becomes the JSON body. If serialization fails, MakePostContent returns null
        /// and the request is sent with no content.
        /// </summary>
        public async Task<T> PostAsync<T>(string methodPath, object objectToPost, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        {

            try
            {
                if (EltariaClient.Instance.IsClientConnected)
                {
                    SignalLoading(true);

                    using (var requestMessage = ApiUtilities.CreatePostRequest(methodPath, objectToPost, additionalHeaders, isSecured))
                    {
                        var result = await ApiUtilities.GetMessageResultAsync<T>(await (ApiUtilities.GetWebApiHttpClient().SendAsync(requestMessage)), methodPath, "POST", objectToPost);
                        return result;
                    }
                }

                return default(T);
            }

            catch (WebException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "POST", methodPath, objectToPost);
                return default(T);
            }

            catch (HttpRequestException e)
            {
                // Only TLS authentication failures are logged; other request failures return
                // default(T) without a trace, including one with a null InnerException.
                if (e.InnerException?.GetType() == typeof(AuthenticationException))
                {
                    EltariaApiErrorCodeHelper.LogException(e, "POST", methodPath, objectToPost);
                }
                return default(T);

            }

            catch (SocketException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "POST", methodPath, objectToPost);
                return default(T);

            }
            catch (TaskCanceledException e)
            {
                // POST logs cancellations and timeouts; GET, DELETE and PUT return default(T) for
                // them without logging.
                EltariaApiErrorCodeHelper.LogException(e, "POST", methodPath, objectToPost);
                return default(T);

            }

            catch (EltariaApiException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "POST", methodPath, objectToPost);

                if (!(e.InnerException is SimpleHttpException innerHttpException) || innerHttpException.StatusCode != HttpStatusCode.Unauthorized)
                {
                    throw;
                }

                var debounceHandling = e.ApiError != Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors.ApiErrorCode.AccountUserActionForbidden ? true : false;
                EltariaClient.Instance.OnHttpUnauthorizedEvent?.Invoke(this, new HttpUnauthorizedEvent(debounceHandling, methodPath));

                return default(T);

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



        /// <summary>
        /// Same flow as PostAsync, except that every HttpRequestException is logged and
        /// cancellations are not.
        /// </summary>
        public async Task<T> PutAsync<T>(string methodPath, object objectToPut, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        {

            try
            {
                if (EltariaClient.Instance.IsClientConnected)
                {
                    SignalLoading(true);

                    using (var requestMessage = ApiUtilities.CreatePutRequest(methodPath, objectToPut, additionalHeaders, isSecured))
                    {
                        var result = await ApiUtilities.GetMessageResultAsync<T>(await (ApiUtilities.GetWebApiHttpClient().SendAsync(requestMessage)), methodPath, "PUT", objectToPut);
                        return result;
                    }
                }

                return default(T);
            }
            catch (WebException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "PUT", methodPath, objectToPut);

                return default(T);
            }

            catch (HttpRequestException e)
            {
                var isSecurityException = e.InnerException?.GetType() == typeof(AuthenticationException);
                EltariaApiErrorCodeHelper.LogException(e, "PUT", methodPath, objectToPut);
                return default(T);

            }
            catch (SocketException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "PUT", methodPath, objectToPut);
                return default(T);

            }
            catch (TaskCanceledException)
            {
                return default(T);
            }

            catch (EltariaApiException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "PUT", methodPath, objectToPut);
                if (!(e.InnerException is SimpleHttpException innerHttpException) || innerHttpException.StatusCode != HttpStatusCode.Unauthorized)
                {
                    throw;
                }

                var debounceHandling = e.ApiError != Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors.ApiErrorCode.AccountUserActionForbidden ? true : false;
                EltariaClient.Instance.OnHttpUnauthorizedEvent?.Invoke(this, new HttpUnauthorizedEvent(debounceHandling, methodPath));

                return default(T);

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
        /// Posts with isSecured false, so AddHeaders adds the company header but no Authorization
        /// header. The request goes out on a new client from GetAnonymousHttpClient rather than the
        /// shared one. Failures that the verb methods turn into default(T) return null here.
        /// </summary>
        public async Task<Result> AcknowledgeNotification(Guid companyId, Guid notificationId)
        {
            var request = new AcknowledgeNotificationRequest()
            {
                CompanyId = companyId,
                NotificationId = notificationId
            };
            // The path carries the notification id, and the body repeats it together with the
            // company id.
            var methodPath = $"/notifications/{notificationId}/acknowledge";
            try
            {
                if (EltariaClient.Instance.IsClientConnected)
                {
                    SignalLoading(true);

                    using (var requestMessage = ApiUtilities.CreatePostRequest(methodPath, request, new Dictionary<string, string>(), false))
                    {
                        var result = await ApiUtilities.GetMessageResultAsync<Result>(await (ApiUtilities.GetAnonymousHttpClient().SendAsync(requestMessage)), $"/notifications/{notificationId}/acknowledge", "POST", request);
                        return result;
                    }
                }

                return null;
            }
            catch (WebException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "POST", methodPath, request);
                return null;
            }

            catch (HttpRequestException e)
            {
                if (e.InnerException?.GetType() == typeof(AuthenticationException))
                {
                    EltariaApiErrorCodeHelper.LogException(e, "POST", methodPath, request);
                }
                return null;

            }

            catch (SocketException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "POST", methodPath, request);
                return null;

            }
            catch (TaskCanceledException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "POST", methodPath, request);
                return null;


            }

            catch (EltariaApiException e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "POST", methodPath, request);
                if (!(e.InnerException is SimpleHttpException innerHttpException) || innerHttpException.StatusCode != HttpStatusCode.Unauthorized)
                {
                    throw;
                }

                var debounceHandling = e.ApiError != Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors.ApiErrorCode.AccountUserActionForbidden ? true : false;
                EltariaClient.Instance.OnHttpUnauthorizedEvent?.Invoke(this, new HttpUnauthorizedEvent(debounceHandling, methodPath));

                return null;

            }

            catch (Exception e)
            {
                EltariaApiErrorCodeHelper.LogException(e, "POST", methodPath, request);
                throw;
            }

            finally
            {
                SignalLoading(false);
            }
        }


        /// <summary>
        /// The class holds no instance state, so an object built with this constructor behaves the
        /// same as Instance.
        /// </summary>
        public ApiHttpClient()
        {

        }

        /// <summary>
        /// Raises OnHttpDataRequest with the loading flag. When the current payload is marked
        /// IsDroid, neither the start nor the stop event is raised.
        /// </summary>
        private void SignalLoading(bool isLoading)
        {
            if (EltariaApiSecurity.Instance.CurrentApiPayload.IsDroid) return;

            EltariaClient.Instance.OnHttpDataRequest?.Invoke(this, new HttpDataLoadingEvent(isLoading));
        }

    }
}
