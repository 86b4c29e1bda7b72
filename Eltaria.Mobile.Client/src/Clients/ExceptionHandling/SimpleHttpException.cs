/*
 * Exception that carries an HTTP status code, with the response content used as its message.
 */
using System;
using System.Net;

namespace Eltaria.Mobile.Client.Clients.ExceptionHandling
{
    /// <summary>
    /// Class that simplify "EltariaApiExceptions"
    /// </summary>
    public class SimpleHttpException : Exception
    {
        
        public SimpleHttpException(HttpStatusCode statusCode, string content) : base(content)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }
}
