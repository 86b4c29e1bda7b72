// Stands in for the Signal protocol library's InvalidKeyException (libsignal.exceptions): a key that can't be used: malformed, or a signed pre-key whose signature fails.
using System;

namespace libsignal.exceptions
{
    public class InvalidKeyException : Exception
    {
        public InvalidKeyException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
