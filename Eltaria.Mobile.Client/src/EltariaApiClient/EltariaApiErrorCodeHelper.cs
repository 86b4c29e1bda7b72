/*
 * Maps exceptions and error strings to ApiErrorCode values. Logs failed requests with their path
 * and parameters serialized as JSON. Builds failed social-action results. The exception overload
 * matches on the exact runtime type. An EltariaApiException gives its stored code, or its message
 * is reparsed when that code is None. An HttpRequestException is read from the status name inside
 * its message. Anything else gives UnknownError. GetSocialActionApiResult runs that mapping and
 * derives DailyLimitsReached from the resulting code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Eltaria.Mobile.Common.Models.SocialActions;
using Eltaria.Mobile.Common.Services;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Client.EltariaApiClient
{
    public class EltariaApiErrorCodeHelper
    {
        public static void LogException(Exception exception, string method, string methodPath, object parameters)
        {
            // A null parameters object is logged as the text "null", so no dictionary value is
            // null.
            var properties = new Dictionary<string, string>
            {
                {"methodPath", methodPath},
                {"parameters", parameters != null ? JsonConvert.SerializeObject(parameters) : "null"}
            };

            AppLogger.Instance.TrackException($"Catched {method} request - type: {exception.GetType()}", exception, properties);
        }

        public static ApiErrorCode GetApiErrorCode(Exception exception)
        {
            // The comparison uses exact types, so a subclass of either exception type is not
            // matched here and ends as UnknownError.
            if (exception.GetType() == typeof(EltariaApiException))
            {
                var eltariaApiException = exception as EltariaApiException;

                if (eltariaApiException != null)
                {
                    // None means no code was stored, so the raw server message is parsed with the
                    // string overload instead.
                    if (eltariaApiException.ApiError == ApiErrorCode.None)
                    {
                        return GetApiErrorCode(eltariaApiException.ApiErrorMessage);
                    }
                    return eltariaApiException.ApiError;
                }
            }

            if (exception.GetType() == typeof(HttpRequestException))
            {
                try
                {
                    // Takes the text between the first '(' and the next ')'. For example, "code
                    // 404 (NotFound)." gives "NotFound". A message with no '(' has no code and
                    // goes on to the name resolution check.
                    var httpStatusCode = exception.Message.Split('(', ')').ElementAtOrDefault(1);

                    // The result is nullable. When the text is not a code name, the message falls
                    // through to the name resolution check.
                    var apiErrorCode = httpStatusCode.ToEnumSafe<ApiErrorCode>();

                    if (apiErrorCode.HasValue)
                    {
                        return apiErrorCode.Value;
                    }

                    // The message is lowercased first, so any casing of the marker matches.
                    if (exception.Message.ToLowerInvariant().Contains("nameresolutionfailure"))
                    {
                        return ApiErrorCode.NameResolutionFailure;
                    }
                    return ApiErrorCode.UnknownError;
                }
                catch (Exception)
                {
                    // Any failure while parsing the message is reported as UnknownError rather
                    // than thrown.
                    return ApiErrorCode.UnknownError;
                }
            }

            return ApiErrorCode.UnknownError;
        }

        public static ApiErrorCode GetApiErrorCode(string reasonPhrase)
        {
            if (string.IsNullOrWhiteSpace(reasonPhrase))
            {
                return ApiErrorCode.UnknownError;
            }

            try
            {
                ApiErrorCode error;
                // The TryParse result is ignored. On failure, error holds the enum's default
                // value, and that value is what gets returned. Numeric text such as "3" parses to
                // the member with that value.
                Enum.TryParse(reasonPhrase, out error);

                // This check is case-sensitive, unlike the lowercased check in the exception
                // overload. It runs after the parse, so it overrides any parsed code.
                if (reasonPhrase.Contains("nameresolutionfailure"))
                {
                    return ApiErrorCode.NameResolutionFailure;
                }
                return error;

            }
            catch (Exception)
            {
                return ApiErrorCode.UnknownError;
            }
        }

        public static SocialActionApiResult GetSocialActionApiResult(Exception error)
        {
            var result = new SocialActionApiResult
            {
                Succeeded = false,
                ApiErrorCode = GetApiErrorCode(error)
            };

            // DailyLimitsReached stays false unless the mapped code counts as a daily limit.
            if(result.ApiErrorCode.IsDailyLimitReached())
                result.DailyLimitsReached = true;

            return result;
        }
        
        public static bool IsDailyLimitsReach(string message)
        {
            if (!string.IsNullOrWhiteSpace(message))
            {
                // Only this exact, case-sensitive text returns true. Null, blank or any other
                // message returns false.
                if (message == "SOCIAL_ACTION_DAILYLIMIT_ALLOW")
                    return true;
            }
            return false;
        }
    }
}
