namespace Eltaria.Mobile.Core.Resilience.Models
{
    /// <summary>
    /// Post request kept for retry, carrying the object to post and its try count.
    /// </summary>
    public interface IResilientPostRequest<T>
    {
        T ObjectToPost { get; set; }

        /// <summary>
        /// Count of how many times this non standard notification post was tried
        /// </summary>
        int TryCount { get; set; }

        int GetMaxRetryCount();
    }
}
