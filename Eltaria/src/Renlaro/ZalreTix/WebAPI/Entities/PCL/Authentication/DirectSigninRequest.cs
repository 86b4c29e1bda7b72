/*
 * Carries a Guid code and a permalink for a direct sign-in call.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class DirectSigninRequest
    {
        public Guid Code { get; set; }

        public string Permalink { get; set; }
    }
}
