using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;

namespace Eltaria.Mobile.Common.Extensions
{
    /// <summary>
    /// Groups the social action error codes by what the user must do about them. The share service
    /// and the social exceptions report each cause under their own code, so both are checked.
    /// </summary>
    public static class ApiErrorCodeExtensions
    {
        public static bool IsDailyLimitReached(this ApiErrorCode code)
        {
            return code == ApiErrorCode.SocialShareServiceDailyLimitReached
                   || code == ApiErrorCode.SocialExceptionDailyLimitReached;
        }

        /// <summary>
        /// The account's token no longer works: the user has to connect the network again.
        /// </summary>
        public static bool IsReConnectionNeeded(this ApiErrorCode code)
        {
            return code == ApiErrorCode.SocialShareServiceNeedReconnection
                   || code == ApiErrorCode.SocialShareServiceTokenInvalid
                   || code == ApiErrorCode.SocialShareServiceErrorWithReconnectPopin
                   || code == ApiErrorCode.SocialExceptionTokenInvalid
                   || code == ApiErrorCode.SocialExceptionErrorWithConnectPopin;
        }

        /// <summary>
        /// The account lacks a permission: the user has to grant it again.
        /// </summary>
        public static bool IsScopeNeeded(this ApiErrorCode code)
        {
            return code == ApiErrorCode.SocialShareServiceNeedPermission
                   || code == ApiErrorCode.SocialExceptionGotScopeError
                   || code == ApiErrorCode.SocialExceptionGotScopeReconnectError;
        }

        public static bool CommentContainsOffensiveWords(this ApiErrorCode code)
        {
            return code == ApiErrorCode.SocialShareServiceCommentIsOffensive;
        }

        /// <summary>
        /// The post the action was about no longer exists.
        /// </summary>
        public static bool IsPostNotFound(this ApiErrorCode code)
        {
            return code == ApiErrorCode.SocialShareServiceSourcePostNotFound
                   || code == ApiErrorCode.SocialLikeServiceSourcPostNotFound
                   || code == ApiErrorCode.SocialExceptionSocialActionPostNotFound
                   || code == ApiErrorCode.SocialExceptionPostNotFound;
        }
    }
}
