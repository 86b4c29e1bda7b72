using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using System;

namespace Eltaria.Mobile.Client.Clients.ExceptionHandling
{
    /// <summary>
    /// Its Message is always empty, so the details are in ApiErrorMessage and the inner
    /// SimpleHttpException.
    /// </summary>
    public class EltariaApiException : Exception
    {
        /// <summary>
        /// The inner exception keeps the HTTP status code and the raw content.
        /// </summary>
        public EltariaApiException(SimpleHttpException innerException)
            : base(String.Empty, innerException)
        {
        }

        /// <summary>
        /// Determine if the forbiden exception is trigered some api error or
        /// the server stupidly denied the connection because the application
        /// required a blockage.
        /// </summary>
        /// <value></value>
        public bool Forbidden { get; set; }

        /// <summary>
        /// Eltaria Application Error
        /// </summary>
        public ApiErrorCode ApiError { get; set; }

        /// <summary>
        /// Eltaria Application Error
        /// </summary>
        public string ApiErrorMessage { get; set; }

        /// <summary>
        /// Eltaria Api Request detail that triger this error
        /// </summary>
        public string ApiRequestMethod { get; set; }

        /// <summary>
        /// Eltaria Api Request detail that triger this error
        /// </summary>
        public string ApiRequestPath { get; set; }

        /// <summary>
        /// Eltaria Api Request detail that triger this error
        /// </summary>
        public string ApiRequestParameters { get; set; }
    }
}
