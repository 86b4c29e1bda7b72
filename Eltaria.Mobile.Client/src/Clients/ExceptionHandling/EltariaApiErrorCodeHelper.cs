using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.SocialActions;
using Eltaria.Mobile.Common.Services;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.Mobile.Client.Clients.ExceptionHandling
{
    /// <summary>
    /// Turns exceptions and reason phrases into ApiErrorCode values, and logs failed requests.
    /// </summary>
    public class EltariaApiErrorCodeHelper
    {
        /// <summary>
        /// Logs an exception raised by a webservice request with its path and parameters
        /// </summary>
        /// <param name="exception"></param>
        public static void LogException(
            Exception exception,
            string method,
            string methodPath,
            object parameters)
        {
            // Parameters are logged as JSON, and a null parameters object is logged as the literal
            // text "null".
            var tags = new Dictionary<string, string>
                {
                    { "methodPath", methodPath },
                    { "parameters", parameters != null ? JsonConvert.SerializeObject(parameters) : "null" },
                };

            AppLogger.Instance.TrackException(
                $"Catched {method} {methodPath} request - type: {exception.GetType()}",
                exception,
                tags);
        }

        /// <summary>
        /// Try to catch common websarvice exception like http and return a WebApiError type
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        public static ApiErrorCode GetApiErrorCode(Exception exception)
        {
            // Only an exact EltariaApiException matches, not a subclass. When ApiError still
            // holds the enum default, the code is parsed again from the stored message.
            if (exception.GetType() == typeof(EltariaApiException)
                && (exception as EltariaApiException) != null)
            {
                if ((exception as EltariaApiException).ApiError == default(ApiErrorCode))
                {
                    return GetApiErrorCode((exception as EltariaApiException).ApiErrorMessage);
                }

                return (exception as EltariaApiException).ApiError;
            }

            // Apart from EltariaApiException, only an HttpRequestException can produce a specific
            // code; any other type, including subclasses, gives Unknown.
            if (exception.GetType() != typeof(System.Net.Http.HttpRequestException))
            {
                return ApiErrorCode.UnknownError;
            }

            try
            {
                // Takes the text between the first '(' and ')', e.g. "Failed (Forbidden)" gives
                // "Forbidden". A message without '(' has no code and goes on to the name
                // resolution check.
                var errorContent = exception.Message.Split('(', ')').ElementAtOrDefault(1);

                var apiError = errorContent.ToEnumSafe<ApiErrorCode>();

                if (apiError != null)
                {
                    return apiError.Value;
                }

                // unable to resolve host
                return exception.Message.ToLowerInvariant().Contains("nameresolutionfailure")
                    ? ApiErrorCode.NameResolutionFailure
                    : ApiErrorCode.UnknownError;
            }
            catch (Exception)
            {
                return ApiErrorCode.UnknownError;
            }
        }

        public static ApiErrorCode GetApiErrorCode(string reasonPhrase)
        {
            if (string.IsNullOrWhiteSpace(reasonPhrase))
            {
                return ApiErrorCode.UnknownError;
            }

            try
            {
                Enum.TryParse(reasonPhrase, out ApiErrorCode parsedValue);
                // The NoConnection check here is case-sensitive, unlike the lowercased check
                // above. A phrase that does not parse leaves parsedValue at the enum default.
                return reasonPhrase.Contains("nameresolutionfailure")
                    ? ApiErrorCode.NameResolutionFailure
                    : parsedValue;
            }
            catch (Exception)
            {
                return ApiErrorCode.UnknownError;
            }
        }

        public static SocialActionApiResult GetSocialActionApiResult(Exception error)
        {
            var result = new SocialActionApiResult()
            {
                Succeeded = false,
                ApiErrorCode = GetApiErrorCode(error)
            };

            // The daily-limit flag is derived only from the error code, not from the message text.
            if (result.ApiErrorCode.IsDailyLimitReached())
            {
                result.DailyLimitsReached = true;
            }

            return result;
        }

        /// <summary>
        /// An exact, case-sensitive match on the full message; null or blank gives false.
        /// </summary>
        public static bool IsDailyLimitsReach(string message)
        {
            if (!string.IsNullOrWhiteSpace(message) &&
                message == "SOCIAL_ACTION_DAILYLIMIT_ALLOW")
            {
                return true;
            }

            return false;
        }
    }
}
