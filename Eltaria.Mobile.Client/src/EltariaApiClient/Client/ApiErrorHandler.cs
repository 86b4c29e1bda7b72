/*
 * Builds an EltariaApiException from a failed HTTP call. GetApiException reads the response body
 * and maps it to an error code. GetForbidenException needs no body and sets a fixed forbidden code
 * and message. Both copy the request method and path onto the exception.
 */
using System.Net.Http;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;

namespace Eltaria.Mobile.Client.EltariaApiClient.Client
{
    internal class ApiErrorHandler
    {
        public static EltariaApiException GetApiException(SimpleHttpException innerException, HttpContent content, string requestMethod, string requestPath, object requestParameters)
        {
            // Reading .Result blocks the caller until the body text is read. That whole text
            // becomes both ApiErrorMessage and the input to the code lookup.
            var errorMessage = content.ReadAsStringAsync().Result;

            // The string overload of GetApiErrorCode gives UnknownError for a blank body. For
            // non-blank text that is not an enum name, it gives the enum's default value.
            var ex = new EltariaApiException(innerException)
            {
                ApiError = EltariaApiErrorCodeHelper.GetApiErrorCode(errorMessage),
                ApiErrorMessage = errorMessage,
                ApiRequestMethod = requestMethod,
                ApiRequestPath = requestPath
            };

            return ex;
        }

        public static EltariaApiException GetForbidenException(SimpleHttpException innerException, string requestMethod, string requestPath, object requestParameters)
        {
            // The Forbidden flag lets callers tell this case apart without inspecting ApiError.
            var ex = new EltariaApiException(innerException)
            {
                ApiError = ApiErrorCode.HttpStatusCodeForbidden,
                ApiErrorMessage = "Forbidden",
                ApiRequestMethod = requestMethod,
                ApiRequestPath = requestPath,
                Forbidden = true
            };
            return ex;
        }
    }
}
