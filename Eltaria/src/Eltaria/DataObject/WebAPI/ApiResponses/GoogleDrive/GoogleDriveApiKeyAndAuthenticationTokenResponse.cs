/*
 * Controller response carrying a token with its expiration as a DateTimeOffset, plus an API key
 * string.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System;

namespace Eltaria.DataObject.WebAPI.ApiResponses.GoogleDrive
{
    public class GoogleDriveApiKeyAndAuthenticationTokenResponse : ControllerResponsePcl
    {
        public string Token { get; set; }
        public DateTimeOffset TokenExpirationDate { get; set; }
        public string ApiKey { get; set; }
    }
}
