/*
 * Checks the web API client's request paths, its handling of 401 responses, and how responses and
 * exceptions become results or API error codes. The first two tests go through the local listener
 * with ServeOnceAsync: each answers a request with the given status, reason phrase and body and
 * returns the requested path. The rest call ApiUtilities and EltariaApiErrorCodeHelper directly on
 * built responses and exceptions.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using Eltaria.DataObject.ApiClients;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Client.EltariaApiClient.Client;
using Eltaria.Mobile.Common.Configuration;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Xunit;
using static Eltaria.Tests.WebApiRootServer;

namespace Eltaria.Tests
{
    /// <summary>
    /// The web API client against a listener on this machine, at the root GlobalConfiguration's
    /// setting (ELTARIA_SERVER_URL) gives.
    /// </summary>
    [Collection("WebApiRoot")]
    public class ClientTests
    {
        [Fact]
        public async Task GetAsync_ReadsTheObjectFromTheApiUnderTheSettingsRoot()
        {
            ControllerResponsePcl result = null;
            // The body fills Success, Code and Message; the query pair becomes page=2.
            var path = await ServeOnceAsync(HttpStatusCode.OK, "OK", "{\"Success\":true,\"Code\":7,\"Message\":\"done\"}",
                async () => result = await WebApiHttpClient.Instance.GetAsync<ControllerResponsePcl>(
                    "/Users/me", CancellationToken.None, new[] { new KeyValuePair<string, string>("page", "2") }));

            // The relative path is prefixed with /api/ and the ApiVersion, and the query is
            // appended.
            Assert.Equal($"/api/{GlobalConfiguration.ApiVersion}/Users/me?page=2", path);
            Assert.True(result.Success);
            Assert.Equal(7, result.Code);
            Assert.Equal("done", result.Message);
        }

        [Fact]
        public async Task GetAsync_On401_RaisesUnauthorized_ForcingDisconnectUnlessTheActionIsForbidden()
        {
            var events = new List<bool>();
            // Records each unauthorized event's ForceDisconnect. The handler is removed in finally
            // so later tests never hear it.
            EltariaClient.Instance.OnHttpUnauthorizedEvent = (_, e) => events.Add(e.ForceDisconnect);
            try
            {
                // Only the 401's reason phrase changes between runs: plain Unauthorized forces a
                // disconnect, while AccountUserActionForbidden doesn't.
                foreach (var reason in new[] { "Unauthorized", nameof(ApiErrorCode.AccountUserActionForbidden) })
                {
                    // Starts non-null, so the null assert proves the call returned null rather
                    // than never assigning.
                    ControllerResponsePcl result = new ControllerResponsePcl();
                    await ServeOnceAsync(HttpStatusCode.Unauthorized, reason, "",
                        async () => result = await ApiHttpClient.Instance.GetAsync<ControllerResponsePcl>("Users/me", CancellationToken.None));
                    Assert.Null(result);
                }
            }
            finally
            {
                EltariaClient.Instance.OnHttpUnauthorizedEvent = null;
            }

            // One event per request, in order: true, then false.
            Assert.Equal(new[] { true, false }, events);
        }

        [Fact]
        public async Task GetMessageResult_MapsStatusCodesToResultsAndApiExceptions()
        {
            static HttpResponseMessage Response(HttpStatusCode status, string body) =>
                new HttpResponseMessage(status) { Content = new StringContent(body) };

            // A 200 with an empty body reads as true when a bool is asked for; a 204 gives null.
            Assert.True(await ApiUtilities.GetMessageResultAsync<bool>(Response(HttpStatusCode.OK, ""), "GET", "ping"));
            Assert.Null(await ApiUtilities.GetMessageResultAsync<ControllerResponsePcl>(Response(HttpStatusCode.NoContent, ""), "GET", "x"));

            // A 403 throws with Forbidden set whatever the body says, and the inner exception
            // keeps the status code.
            var forbidden = await Assert.ThrowsAsync<EltariaApiException>(() =>
                ApiUtilities.GetMessageResultAsync<ControllerResponsePcl>(Response(HttpStatusCode.Forbidden, "ignored"), "GET", "x"));
            Assert.True(forbidden.Forbidden);
            Assert.Equal(ApiErrorCode.HttpStatusCodeForbidden, forbidden.ApiError);
            Assert.Equal(HttpStatusCode.Forbidden, ((SimpleHttpException)forbidden.InnerException).StatusCode);

            // For other failures, the body text names the ApiErrorCode and is kept as
            // ApiErrorMessage.
            var failed = await Assert.ThrowsAsync<EltariaApiException>(() =>
                ApiUtilities.GetMessageResultAsync<ControllerResponsePcl>(Response(HttpStatusCode.BadRequest, "SocialShareServiceDailyLimitReached"), "POST", "share"));
            Assert.False(failed.Forbidden);
            Assert.Equal(ApiErrorCode.SocialShareServiceDailyLimitReached, failed.ApiError);
            Assert.Equal("SocialShareServiceDailyLimitReached", failed.ApiErrorMessage);
        }

        [Fact]
        public void GetApiErrorCode_ReadsTheCodeBetweenParentheses_OrTheApiExceptionsMessage()
        {
            // The code is taken from the parentheses in an HttpRequestException's message.
            Assert.Equal(ApiErrorCode.SocialExceptionTokenInvalid, EltariaApiErrorCodeHelper.GetApiErrorCode(
                new HttpRequestException("Response status code does not indicate success: 400 (SocialExceptionTokenInvalid).")));
            // Here the parentheses hold no code, yet NameResolutionFailure, which follows them, is
            // still found.
            Assert.Equal(ApiErrorCode.NameResolutionFailure, EltariaApiErrorCodeHelper.GetApiErrorCode(
                new HttpRequestException("Error: (host) NameResolutionFailure")));
            // With no parentheses, or for an exception that isn't an HttpRequestException, the
            // result is UnknownError, even if a code name appears.
            Assert.Equal(ApiErrorCode.UnknownError, EltariaApiErrorCodeHelper.GetApiErrorCode(new HttpRequestException("no parentheses")));
            Assert.Equal(ApiErrorCode.UnknownError, EltariaApiErrorCodeHelper.GetApiErrorCode(new IOException("(SocialExceptionTokenInvalid)")));

            // ApiError is left unset, so the code is read from ApiErrorMessage.
            var unset = new EltariaApiException(new SimpleHttpException(HttpStatusCode.BadRequest, "")) { ApiErrorMessage = "SocialShareServiceNeedReconnection" };
            Assert.Equal(ApiErrorCode.SocialShareServiceNeedReconnection, EltariaApiErrorCodeHelper.GetApiErrorCode(unset));
            // An ApiError of SocialExceptionDailyLimitReached sets DailyLimitsReached in the
            // social action result.
            Assert.True(EltariaApiErrorCodeHelper.GetSocialActionApiResult(
                new EltariaApiException(null) { ApiError = ApiErrorCode.SocialExceptionDailyLimitReached }).DailyLimitsReached);
        }
    }
}
