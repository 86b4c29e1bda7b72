/*
 * Exception pairing an HTTP status code with the response content. The content becomes its
 * Message, and the status code is read-only.
 */
using System;
using System.Net;

namespace Eltaria.Mobile.Client
{
    public class SimpleHttpException : Exception
    {
        public SimpleHttpException(HttpStatusCode statusCode, string content)
            : base(content)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }
}
