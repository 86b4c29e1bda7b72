/*
 * Builds outgoing API requests and interprets their responses for ApiHttpClient. The request
 * factories turn an endpoint into a versioned URL under the configured API root and attach query
 * strings. They also serialize bodies to UTC JSON and add company, bearer and caller headers.
 * GetMessageResultAsync deserializes a 200 body, maps 204 to default and throws exceptions built
 * by WebApiErrorHandler for every other status. Both HttpClient factories install a certificate
 * callback that pins public keys for listed hosts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;

namespace Eltaria.Mobile.Client.EltariaApiClient.Client
{
    public class ApiUtilities
    {
        /// <summary>
        /// Shared deserializer; DateTimeZoneHandling.Utc returns response dates as UTC, the same
        /// setting MakePostContent uses when writing.
        /// </summary>
        static readonly JsonSerializer _serializer = new JsonSerializer { DateTimeZoneHandling = DateTimeZoneHandling.Utc };

        public static async Task<T> GetMessageResultAsync<T>(HttpResponseMessage msg, string methodName, string methodPath, object queryParameters = null)
        {
            // Only 200 and 204 produce a value. 401 and 403 go to GetForbidenException, and every
            // other code, including other 2xx codes such as 201, goes to GetApiException and is
            // thrown.
            switch (msg.StatusCode)
            {
                case HttpStatusCode.OK:
                    try
                    {
                        using (var stream = await msg.Content.ReadAsStreamAsync())
                        {
                            // An empty 200 body skips deserialization and falls through to the
                            // checks below.
                            if (stream.Length > 0)
                            {
                                using (var sr = new StreamReader(stream))
                                using (var reader = new JsonTextReader(sr))
                                {


                                    return _serializer.Deserialize<T>(reader);

                                }
                            }
                        }


                        // For bool, an empty 200 body counts as success and returns true, while a
                        // 204 returns default(bool), which is false. For any other T, an empty
                        // body yields default(T).
                        if (typeof(bool).IsAssignableFrom(typeof(T)))
                        {
                            return (T)(object)true;
                        }

                        return default(T);
                    }
                    catch (Exception ex)
                    {
                        // Malformed JSON is logged and returns default(T) instead of throwing.
                        AppLogger.Instance.TrackException("Deserializarion: " + methodName, ex);
                        return default(T);
                    }
                case HttpStatusCode.NoContent:
                    return default(T);
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.Forbidden:
                    throw WebApiErrorHandler.GetForbidenException(new SimpleHttpException(msg.StatusCode, msg.ReasonPhrase), methodName, methodPath, queryParameters);
                default:
                    // The response content is passed on unread, together with the status code and
                    // reason phrase.
                    throw WebApiErrorHandler.GetApiException(new SimpleHttpException(msg.StatusCode, msg.ReasonPhrase), msg.Content, methodName, methodPath, queryParameters);

            }

        }

        /// <summary>
        /// Created on the first call to GetWebApiHttpClient and reused afterwards, so its default
        /// headers keep the device and version values read at that moment.
        /// </summary>
        private static HttpClient _client = null;

        public static HttpClient GetWebApiHttpClient()
        {
            if (_client == null)
            {
                _client = ConstructDefaultClient();
            }
            return _client;
        }

        /// <summary>
        /// Builds a new client on every call, so its device and version headers reflect the current
        /// payload rather than the cached client's.
        /// </summary>
        public static HttpClient GetAnonymousHttpClient()
        {
            var client = new HttpClient(GetSslVerificationHandler());
            client.DefaultRequestHeaders.Add("Accept", "application/json");
            client.DefaultRequestHeaders.Add("X-Eltaria-Device", EltariaApiSecurity.Instance.CurrentApiPayload.DeviceOsName.ToString());
            client.DefaultRequestHeaders.Add("X-Eltaria-VersionId", EltariaApiSecurity.Instance.CurrentApiPayload.CurrentVersion.ToString());
            client.DefaultRequestHeaders.Add("X-Eltaria-AppId", ApiKeys.MobileAppId);

            return client;
        }


        private static HttpClient ConstructDefaultClient()
        {

            var client = new HttpClient(GetSslVerificationHandler());
            client.DefaultRequestHeaders.Add("Accept", "application/json");
            client.DefaultRequestHeaders.Add("X-Eltaria-Device", EltariaApiSecurity.Instance.CurrentApiPayload.DeviceOsName.ToString());
            client.DefaultRequestHeaders.Add("X-Eltaria-VersionId", EltariaApiSecurity.Instance.CurrentApiPayload.CurrentVersion.ToString());
            client.DefaultRequestHeaders.Add("X-Eltaria-AppId", ApiKeys.MobileAppId);


            return client;
        }

        public static HttpClientHandler GetSslVerificationHandler()
        {
            var handler = new HttpClientHandler
            {
                ServerCertificateCustomValidationCallback = (message, certificate, chain, sslPolicyErrors) =>
                {
                    // Only the request host is lowered before lookup, so matches depend on
                    // HostsToVerify holding lower-case names.
                    if (GlobalConfiguration.HostsToVerify.Contains(message.RequestUri.Host.ToLowerInvariant()))
                    {
                        // For listed hosts, a missing or expired certificate is refused, and
                        // sslPolicyErrors is not consulted; acceptance rests on the key match
                        // below.
                        if (certificate == null || certificate.NotAfter <= DateTime.Now)
                        {
                            return false;
                        }
                        // GetPublicKeyString gives the key as hex text. Line breaks are stripped
                        // and the text is upper-cased before it is compared with the allowed key
                        // values.
                        var publicKeyString = certificate.GetPublicKeyString().Replace("\n", "").Replace("\r", "");
                        var result = !string.IsNullOrWhiteSpace(publicKeyString) && GlobalConfiguration.AllowedPublicKeys.Values.Contains(publicKeyString.ToUpperInvariant());

                        return result;
                    }
                    // Hosts outside the list are accepted only when the platform reports no
                    // certificate policy errors.
                    return sslPolicyErrors == SslPolicyErrors.None;
                }
            };
            return handler;
        }

        /// <summary>
        /// Uses the search API root, appends the query string exactly as given and always adds the
        /// bearer token.
        /// </summary>
        public static HttpRequestMessage CreateSearchRequest(string endPoint, string queryParameters)
        {

            var message = new HttpRequestMessage(HttpMethod.Get, $"{EltariaClient.SearchApiConfiguration.ApiRootUrl}{endPoint}{queryParameters}");

            return AddHeaders(message, true, null);

        }


        public static HttpRequestMessage CreateGetRequest(string endPoint, IEnumerable<KeyValuePair<string, string>> queryParameters = null, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        {
            var message = new HttpRequestMessage(HttpMethod.Get, AttachParameters(GetQuery(endPoint), queryParameters));
            return AddHeaders(message, isSecured, additionalHeaders);
        }

        public static HttpRequestMessage CreatePostRequest(string endPoint, object objectToPost, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        {
            var message = new HttpRequestMessage(HttpMethod.Post, GetQuery(endPoint)) { Content = MakePostContent(objectToPost) };


            return AddHeaders(message, isSecured, additionalHeaders);

        }

        /// <summary>
        /// Adds only the company header, with no Authorization or extra headers, unlike requests
        /// built through AddHeaders.
        /// </summary>
        public static HttpRequestMessage CreateAcknowledgeNotificationRequest(string endPoint, object objectToPost)
        {
            var message = new HttpRequestMessage(HttpMethod.Post, GetQuery(endPoint)) { Content = MakePostContent(objectToPost) };
            message.Headers.Add("X-Eltaria-companyId", EltariaApiSecurity.Instance.CurrentApiPayload.CompanyId.ToString());

            return message;
        }



        public static HttpRequestMessage CreatePutRequest(string endPoint, object objectToPut, IEnumerable<KeyValuePair<string, string>> additionalHeaders, bool isSecured)
        {
            var message = new HttpRequestMessage(HttpMethod.Put, GetQuery(endPoint)) { Content = MakePostContent(objectToPut) };
            return AddHeaders(message, isSecured, additionalHeaders);
        }

        public static HttpRequestMessage CreateDeleteRequest(string endPoint, IEnumerable<KeyValuePair<string, string>> queryParameters, IEnumerable<KeyValuePair<string, string>> additionalHeaders, bool isSecured)
        {
            var message = new HttpRequestMessage(HttpMethod.Delete, AttachParameters(GetQuery(endPoint), queryParameters));
            return AddHeaders(message, isSecured, additionalHeaders);
        }


        /// <summary>
        /// The company header is always added. The bearer token is read from the current payload
        /// when the request is built, so a refreshed token applies from the next request.
        /// </summary>
        private static HttpRequestMessage AddHeaders(HttpRequestMessage request, bool isSecured, IEnumerable<KeyValuePair<string, string>> additionalHeaders)
        {
            request.Headers.Add("X-Eltaria-companyId", EltariaApiSecurity.Instance.CurrentApiPayload.CompanyId.ToString());
            if (isSecured)
            {
                request.Headers.Add("Authorization", 
                    "Bearer " + EltariaApiSecurity.Instance.CurrentApiPayload.AuthenticationBearer);
            }

            if (additionalHeaders == null)
            {
                return request;
            }

            foreach (var header in additionalHeaders)
            {
                // HttpRequestHeaders.Add validates names, so passing a content header such as
                // Content-Type here throws instead of adding it.
                request.Headers.Add(header.Key, header.Value);
            }
            return request;
        }

        private static StringContent MakePostContent(object obj)
        {
            try
            {
                var json = JsonConvert.SerializeObject(obj, new JsonSerializerSettings() { DateTimeZoneHandling = DateTimeZoneHandling.Utc });
                return new StringContent(json, Encoding.UTF8, "application/json");
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException("Client MakePostContent", ex);
                // Returning null means the request is sent without a body instead of failing at
                // this point.
                return null;
            }
        }
        /// <summary>
        /// One leading slash is dropped, and "token" sits directly under the root while every other
        /// endpoint goes under api/{ApiVersion}/. For example, "/users" becomes
        /// {root}/api/{ApiVersion}/users and "/token" becomes {root}/token.
        /// </summary>
        private static Uri GetQuery(string endpoint)
        {
            if (!string.IsNullOrEmpty(endpoint) && endpoint[0] == '/')
            {
                endpoint = endpoint.Substring(1);
            }

            if (!EltariaClient.ApiConfiguration.ApiRootUrl.EndsWith("/"))
            {
                // This changes the shared configuration itself, so the slash is added once and
                // stays for later calls.
                EltariaClient.ApiConfiguration.ApiRootUrl += "/";
            }

            var url = endpoint == "token" ? EltariaClient.ApiConfiguration.ApiRootUrl + endpoint : EltariaClient.ApiConfiguration.ApiRootUrl + "api/" + EltariaClient.ApiConfiguration.ApiVersion + "/" + endpoint;

            return new Uri(url);

        }


        /// <summary>
        /// Keys and values are appended as given, with no URL encoding. A single pair with an empty
        /// key is taken as a ready-made query: ("", "a=1") gives "?a=1". Otherwise
        /// [("a","1"),("b","2")] gives "?a=1&amp;b=2", and an empty list leaves the URI unchanged.
        /// </summary>
        private static Uri AttachParameters(Uri uri, IEnumerable<KeyValuePair<string, string>> parameters)
        {
            if (parameters == null)
            {
                return uri;
            }
            var paramList = parameters.ToList();
            if (paramList.Count == 1)
            {
                if (paramList.ElementAt(0).Key == string.Empty)
                {
                    return new Uri(uri + "?" + paramList[0].Value);
                }
            }
            var parameterBuilder = new StringBuilder();
            var appendage = "?";
            foreach (var val in paramList)
            {
                parameterBuilder.Append(appendage + val.Key + "=" + val.Value);
                appendage = "&";
            }

            return new Uri(uri + parameterBuilder.ToString());

        }
    }
}
