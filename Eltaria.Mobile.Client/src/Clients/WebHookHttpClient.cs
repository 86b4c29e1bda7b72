/*
 * Posts an object as JSON to a path under the configured functions root URL and deserializes a
 * successful response into T. A lazily created shared instance is reached through Instance. A
 * request is sent only while EltariaClient reports a connection. Each call signals loading start
 * and end through EltariaClient's OnHttpDataRequest event. It returns default(T) when not
 * connected, when the status is not a success, or when an exception is thrown, which is logged.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using static Eltaria.Mobile.Client.Events.HttpClientEvents;
using Eltaria.Mobile.Common.Configuration.ConfigurationSettings;
using Eltaria.Mobile.Common.Services;
using Newtonsoft.Json;

namespace Eltaria.Mobile.Client.Clients
{
    /// <summary>
    /// Http client for handling post of objects
    /// </summary>
    public class WebHookHttpClient
    {
        private static WebHookHttpClient _instance;

        private static readonly object Instancelock = new object();

        public static WebHookHttpClient Instance
        {
            get
            {
                // Double-checked creation: the outer test skips the lock once the instance exists.
                // The inner test stops two threads that both saw null from each creating an
                // instance.
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new WebHookHttpClient();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Makes the post content.
        /// </summary>
        /// <returns>The post content.</returns>
        /// <param name="methodPath">Relative path to server</param>
        /// <param name="objectToPost">Json post</param>
        /// <typeparam name="T">Return Type</typeparam>
        public async Task<T> PostAsync<T>(string methodPath, object objectToPost)
        {
            try
            {
                if (EltariaClient.Instance.IsClientConnected)
                {
                    SignalLoading(true);

                    var jsonString = JsonConvert.SerializeObject(objectToPost);
                    WebApiUtilities.DebugClient("POST - WEBHOOK", methodPath, null, jsonString);

                    // A new client is created for each call and disposed when the using block
                    // ends, after the body has been read.
                    using (var client = CommonHttpClientBuilder.CreateClient(false))
                    {
                        // The path is appended to the root URL by plain concatenation, so any
                        // separating slash must come from one of the two strings. Uri throws on a
                        // malformed result, and the catch turns that into default(T).
                        var request = new HttpRequestMessage
                        {
                            Method = HttpMethod.Post,
                            RequestUri = new Uri(ApplicationSettingsManager.IntegrityAzureFunctionsRootUrl + methodPath),
                            Content = new StringContent(jsonString, Encoding.UTF8, "application/json")
                        };
                        // Only a response with a success status code is deserialized; an error
                        // status falls through to default(T).
                        var response = await client.SendAsync(request);

                        if (response != null && response.IsSuccessStatusCode)
                        {
                            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
                        }
                    }
                }

                return default(T);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException("WebHookClient MakePostContent", ex);
                return default(T);
            }
            finally
            {
                // Runs on every exit, including the not-connected path, where no loading start was
                // signalled first.
                SignalLoading(false);
            }
        }

        private void SignalLoading(bool isLoading)
        {
            // When the current payload's IsDroid flag is set, no loading event is raised, for
            // either start or end.
            if (EltariaApiSecurity.Instance.CurrentApiPayload.IsDroid)
            {
                return;
            }

            EltariaClient.Instance.OnHttpDataRequest?.Invoke(
                this,
                new HttpDataLoadingEvent(isLoading));
        }
    }
}
