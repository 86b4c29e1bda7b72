/*
 * Signs in with a Guid token paired with the user's email address.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class EltariaTokenSignInRequest
    {
        public Guid Token { get; set; }
        public string UserEmail { get; set; }
    }
}
