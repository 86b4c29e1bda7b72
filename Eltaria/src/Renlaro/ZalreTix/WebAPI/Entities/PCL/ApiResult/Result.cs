/*
 * Models the outcome of an API call as a success flag, an error code and a message. Static
 * factories build the usual cases, and Success sets ApiErrorCode.None with an empty message.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResult
{
    public class Result
    {
        public bool Succeeded { get; set; }

        public ApiErrorCode ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Leaves Succeeded false, ErrorCode at the enum's default value and ErrorMessage null,
        /// unlike the factories, which always set a message string.
        /// </summary>
        public Result()
        {
        }

        public Result(bool success, ApiErrorCode errorCode, string errorMessage)
        {
            Succeeded = success;
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public static Result Success()
        {
            return new Result
            {
                Succeeded = true,
                ErrorMessage = string.Empty,
                ErrorCode = ApiErrorCode.None
            };
        }

        public static Result Failed(ApiErrorCode errorCode, string errorMessage = "")
        {
            return new Result
            {
                Succeeded = false,
                ErrorCode = errorCode,
                ErrorMessage = errorMessage
            };
        }

        /// <summary>
        /// This overload still reports ApiErrorCode.None, the same code Success uses. To tell
        /// failure from success, callers must read Succeeded, not ErrorCode.
        /// </summary>
        public static Result Failed(string errorMessage = "")
        {
            return new Result
            {
                Succeeded = false,
                ErrorCode = ApiErrorCode.None,
                ErrorMessage = errorMessage
            };
        }
    }
}
