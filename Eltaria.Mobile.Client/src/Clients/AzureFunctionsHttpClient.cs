/*
 * Sends JSON POST requests to the Azure Functions API and turns each reply into a typed result.
 * PostAsync checks the shared connection flag and raises the loading event. It then serializes the
 * body, builds the address with GetQuery and adds company, culture and bearer headers from the
 * EltariaApiSecurity payload. It sends through a client from CommonHttpClientBuilder, which
 * carries the default headers and certificate pinning. HTTP error statuses surface as exceptions
 * from WebApiErrorHandler, while any other failure is logged and yields default(T).
 */
using Newtonsoft.Json;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common.Configuration.ConfigurationSettings;
using Eltaria.Mobile.Common.Exceptions;
using Eltaria.Mobile.Common.Services;
using System;
using System.Globalization;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Client.Clients;

public class AzureFunctionsHttpClient
{
    /// <summary>
    /// Created once on first access and then shared by every caller.
    /// </summary>
    private static AzureFunctionsHttpClient _instance;
    private static readonly object Instancelock = new();

    /// <summary>
    /// Uses double-checked locking: the outer check keeps the lock off the common path, and the
    /// inner check stops two threads that both saw null from creating separate instances.
    /// </summary>
    public static AzureFunctionsHttpClient Instance
    {
        get
        {
            if (_instance != null) return _instance;
            lock (Instancelock)
            {
                if (_instance == null)
                {
                    _instance = new AzureFunctionsHttpClient();
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Returns default(T) in three cases: the client is marked disconnected, SendAsync yields null,
    /// or a non-API exception occurs, such as a network failure, a rejected pinned certificate, a
    /// bad URI or a JSON error. Only non-success HTTP statuses propagate as exceptions.
    /// </summary>
    public async Task<T> PostAsync<T>(string methodPath, object objectToPost)
    {
        var isApiError = false;
        try
        {
            if (!EltariaClient.Instance.IsClientConnected)
            {
                return default;
            }

            SignalLoading(true);

            var postContent = JsonConvert.SerializeObject(objectToPost);
            WebApiUtilities.DebugClient("POST - AF", methodPath, null, postContent);

            // A new client is built for each call and disposed when the method exits, so headers
            // and pinning state are taken fresh every time.
            using var client = CommonHttpClientBuilder.CreateClient();

            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = GetQuery(methodPath),
                Content = new StringContent(postContent, Encoding.UTF8, "application/json")
            };

            // Headers are read from the shared payload at send time, so the latest UpdateContext
            // or ClearContext applies to this request.
            request = AddHeaders(request);

            var result = await client.SendAsync(request);

            if (result == null)
            {
                return default;
            }

            if (result.IsSuccessStatusCode)
            {
                var content = await result.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<T>(content);
            }

            // Set before the switch so the catch filter lets the WebApiErrorHandler exceptions
            // escape to the caller instead of being logged and swallowed.
            isApiError = true;
            switch (result.StatusCode)
            {
                case System.Net.HttpStatusCode.NoContent:
                    return default;
                case System.Net.HttpStatusCode.Unauthorized:
                case System.Net.HttpStatusCode.Forbidden:
                    throw WebApiErrorHandler.GetForbidenException(new SimpleHttpException(result.StatusCode, result.ReasonPhrase), methodPath, methodPath);
                default:
                    throw WebApiErrorHandler.GetApiException(
                        new SimpleHttpException(
                            result.StatusCode,
                            result.ReasonPhrase
                        ),
                        result.Content,
                        methodPath,
                        methodPath
                    );
            }
        }
        catch (Exception ex) when (!isApiError)
        {
            // The request path is appended to the label so logged failures can be told apart by
            // endpoint.
            AppLogger.Instance.TrackException("AzureFunctionsHttpClient MakePostContent " + methodPath, ex);
            return default;
        }
        finally
        {
            // Runs on every exit path, including the early disconnected return and thrown API
            // errors, so listeners always receive a final false.
            SignalLoading(false);
        }
    }

    /// <summary>
    /// The company header is always sent and carries Guid.Empty after ClearContext.
    /// </summary>
    private static HttpRequestMessage AddHeaders(HttpRequestMessage request)
    {
        request.Headers.Add(
            "X-Eltaria-companyId",
            EltariaApiSecurity.Instance.CurrentApiPayload.CompanyId.ToString());

        // Only the language part of the UI culture is sent, for example "fr" for fr-FR.
        request.Headers.Add(
            "X-Eltaria-Culture",
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);

        // With no token, AuthenticationBearer is null and the request goes out without an
        // Authorization header.
        if (!string.IsNullOrEmpty(EltariaApiSecurity.Instance.CurrentApiPayload.AuthenticationBearer))
        {
            request.Headers.Add(
                "Authorization",
                $"Bearer {EltariaApiSecurity.Instance.CurrentApiPayload.AuthenticationBearer}");
        }


        return request;
    }

    /// <summary>
    /// Builds the absolute request address. For a path of "/orders/list" and version v it yields
    /// root + "api/v/orders/list", so the root must end with a slash. A relative or malformed
    /// result makes new Uri throw, which PostAsync turns into default(T).
    /// </summary>
    private static Uri GetQuery(string endpoint)
    {
        // Remove first /
        if (!string.IsNullOrEmpty(endpoint))
        {
            if (endpoint[0] == '/')
            {
                endpoint = endpoint.Substring(1);
            }
        }

        // The version is taken from EltariaClient.ApiConfiguration, which is copied from
        // GlobalConfiguration on first use.
        var uri = $"{ApplicationSettingsManager.AzureFunctionsRootUrl}api/{EltariaClient.ApiConfiguration.ApiVersion}/{endpoint}";
        return new Uri(uri);
    }

    /// <summary>
    /// Skipped entirely when the payload's device is Android. Otherwise the client itself is passed
    /// as the sender, and a missing handler is ignored by the null-conditional call.
    /// </summary>
    private void SignalLoading(bool isLoading)
    {
        if (EltariaApiSecurity.Instance.CurrentApiPayload.IsDroid)
        {
            return;
        }

        EltariaClient.Instance.OnHttpDataRequest?.Invoke(
            this,
            new Events.HttpClientEvents.HttpDataLoadingEvent(isLoading));
    }
}
