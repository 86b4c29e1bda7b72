/*
 * Retryable post payload with an attempt counter; subclasses may override the default limit of
 * three retries.
 */
namespace Eltaria.Mobile.Core.Resilience.Models
{
    public abstract class BaseResilientPostRequest<T> : IResilientPostRequest<T>
    {
        public T ObjectToPost { get; set; }
        public int TryCount { get; set; }

        public virtual int GetMaxRetryCount()
        {
            return 3;
        }
    }
}
