using System.Collections.Generic;

namespace Eltaria.Mobile.Core.Resilience.Models
{
    /// <summary>
    /// Delete request kept for retry; TryCount is compared with GetMaxRetryCount to decide when to
    /// give up.
    /// </summary>
    public interface IResilientDeleteRequest
    {
        /// <summary>
        /// Count of how many times this non standard notification post was tried
        /// </summary>
        int TryCount { get; set; }

        int GetMaxRetryCount();

        /// <summary>
        /// Pairs sent as query parameters when the delete is replayed.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> ToQueryParameters();
    }
}
