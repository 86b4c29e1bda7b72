/*
 * Builds EltariaApiException instances around a SimpleHttpException and records the request method
 * and path on them. GetApiException reads the response body synchronously and stores it as
 * ApiErrorMessage. It also derives ApiError from that body through
 * EltariaApiErrorCodeHelper.GetApiErrorCode(string). GetForbidenException instead sets a fixed
 * Forbidden code and message and marks the exception as Forbidden.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using System.Net.Http;

namespace Eltaria.Mobile.Client.Clients.ExceptionHandling
{
    internal class WebApiErrorHandler
    {
        public static EltariaApiException GetApiException(
            SimpleHttpException innerException,
            HttpContent content,
            string requestMethod,
            string requestPath,
            object requestParameters = null)
        {
            var eltariaException = new EltariaApiException(innerException);

            var readContentAsync = content.ReadAsStringAsync();
            var result = readContentAsync.Result;
            // An empty or whitespace body gives UnknownError. A body that is not an ApiErrorCode
            // name gives the enum default, and GetApiErrorCode(Exception) then parses
            // ApiErrorMessage again.
            eltariaException.ApiError = EltariaApiErrorCodeHelper.GetApiErrorCode(result);
            eltariaException.ApiErrorMessage = result;
            eltariaException.ApiRequestMethod = requestMethod;
            eltariaException.ApiRequestPath = requestPath;

            return eltariaException;
        }

        public static EltariaApiException GetForbidenException(
            SimpleHttpException innerException,
            string requestMethod,
            string requestPath,
            object requestParameters = null)
        {
            var eltariaException = new EltariaApiException(innerException);

            eltariaException.ApiError = ApiErrorCode.HttpStatusCodeForbidden;
            eltariaException.ApiErrorMessage = "Forbidden";
            eltariaException.ApiRequestMethod = requestMethod;
            eltariaException.ApiRequestPath = requestPath;
            eltariaException.Forbidden = true;

            return eltariaException;
        }
    }
}
