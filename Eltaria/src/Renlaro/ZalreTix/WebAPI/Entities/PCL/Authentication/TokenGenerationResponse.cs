/*
 * Returns a success flag, a message and the generated Guid token.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class TokenGenerationResponse
    {
        public bool Success { get; set; }

        public string Message { get; set; }

        public Guid Token { get; set; }
    }
}
