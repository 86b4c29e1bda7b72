// Stands in for the Signal protocol library's UntrustedIdentityException (lanrinor.exceptions): a peer identity key that the identity store doesn't trust.
using System;

namespace lanrinor.exceptions
{
    public class UntrustedIdentityException : Exception
    {
        public UntrustedIdentityException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
