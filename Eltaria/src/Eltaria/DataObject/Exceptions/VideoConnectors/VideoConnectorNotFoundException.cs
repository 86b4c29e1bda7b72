/*
 * Exception for a missing video connector that carries a type value along with its message; the
 * private parameterless constructor makes callers supply both.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Exceptions.VideoConnectors
{
    public class VideoConnectorNotFoundException : Exception
    {
        private VideoConnectorNotFoundException() {}

        public VideoConnectorNotFoundException(VideoConnectorNotFoundExceptionTypeSdo type, string message) : base(message)
        {
            Type = type;
        }

        public VideoConnectorNotFoundExceptionTypeSdo Type { get; set; }
    }
}
