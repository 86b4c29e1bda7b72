// Stands in for the Signal protocol library's InvalidMessageException (libsignal.exceptions): a message that can't be read: malformed, tampered with, replayed, or without a session.
using System;

namespace libsignal.exceptions
{
    public class InvalidMessageException : Exception
    {
        public InvalidMessageException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
