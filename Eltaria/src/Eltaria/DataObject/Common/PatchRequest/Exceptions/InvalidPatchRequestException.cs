using System;

namespace Eltaria.DataObject.Common.PatchRequest.Exceptions
{
    /// <summary>
    /// Thrown when a patch request holds operations that cannot go together, e.g. two replaces of
    /// the same attribute.
    /// </summary>
    public class InvalidPatchRequestException : Exception
    {
        public InvalidPatchRequestException(string message) : base(message) { }

        public InvalidPatchRequestException(string message, Exception innerException) : base(message, innerException) { }
    }
}
