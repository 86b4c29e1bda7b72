using System;
using Polly;

namespace Eltaria.Mobile.Core.Services.Resilience
{
    /// <summary>
    /// The app's standard retry policies: a failed call is tried again nbRetries times, with
    /// delayBetweenRetries seconds between tries.
    /// </summary>
    public static class RetryPolicyHelper
    {
        /// <summary>
        /// The last failure is thrown to the caller once every retry has failed.
        /// </summary>
        public static IAsyncPolicy GetStandard(int nbRetries = 3, int delayBetweenRetries = 5)
        {
            return Policy
                .Handle<Exception>()
                .WaitAndRetryAsync(nbRetries, retryAttempt => TimeSpan.FromSeconds(delayBetweenRetries));
        }

        /// <summary>
        /// Once every retry has failed, the caller gets a new, empty T instead of the exception.
        /// </summary>
        public static IAsyncPolicy<T> GetStandardWithFallback<T>(int nbRetries = 3, int delayBetweenRetries = 5)
            where T : new()
        {
            var retry = Policy<T>
                .Handle<Exception>()
                .WaitAndRetryAsync(nbRetries, retryAttempt => TimeSpan.FromSeconds(delayBetweenRetries));

            return Policy<T>
                .Handle<Exception>()
                .FallbackAsync(ct => System.Threading.Tasks.Task.FromResult(new T()))
                .WrapAsync(retry);
        }

        /// <summary>
        /// A replayed request carries its try count in the query, so the server can tell a replay
        /// from a first post. A first try (0) keeps the path as it is.
        /// </summary>
        public static string FormatPath(string path, int tryCount)
        {
            if (tryCount <= 0)
            {
                return path;
            }

            var separator = path.Contains('?') ? "&" : "?";
            return $"{path}{separator}tryCount={tryCount}";
        }
    }
}
