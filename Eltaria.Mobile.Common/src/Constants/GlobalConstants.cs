using System;

namespace Eltaria.Mobile.Common.Constants
{
    /// <summary>
    /// Limits the app applies everywhere.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// Readers' pictures shown under a chat message; more readers show as "+N".
        /// </summary>
        public const int MaxChatViewershipValue = 5;

        /// <summary>
        /// The company the stores' reviewers sign in to; its policies are asked again at each review.
        /// </summary>
        public static readonly Guid StoreCopId = Guid.Empty;

        /// <summary>
        /// Failed contents kept for the user to retry; a new failure past it is not kept.
        /// </summary>
        public const int UgcFailedNumberLimit = 10;

        /// <summary>
        /// Hours after its publication a content is no longer retried and goes to the failed ones.
        /// </summary>
        public const int UgcRetryTimeLimit = 24;

        /// <summary>
        /// Minutes after a failure before the second and the third publication attempts.
        /// </summary>
        public const int UgcRetryFirstAttemptDelay = 5;
        public const int UgcRetrySecondAttemptDelay = 15;
    }
}
