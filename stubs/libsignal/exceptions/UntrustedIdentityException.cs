// Stands in for the Signal protocol library's UntrustedIdentityException (libsignal.exceptions): a peer identity key that the identity store doesn't trust.
using System;

namespace libsignal.exceptions
{
    public class UntrustedIdentityException : Exception
    {
        public UntrustedIdentityException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
