/*
 * Exception describing a failed API call: error code, server message, request method and path, and
 * a forbidden flag. Its own Message is empty, so details live in these properties and the inner
 * SimpleHttpException.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;

namespace Eltaria.Mobile.Client.EltariaApiClient
{
    public class EltariaApiException : Exception
    {
        public EltariaApiException(SimpleHttpException innerException)
            : base(string.Empty, innerException)
        {
        }

        public bool Forbidden { get; set; } = false;

        public ApiErrorCode ApiError { get; set; }

        public string ApiErrorMessage { get; set; }

        public string ApiRequestMethod { get; set; }

        public string ApiRequestPath { get; set; }

        public string ApiRequestParameters { get; set; }
    }
}
