/*
 * Holds the inputs of a sign-in attempt as settable properties, covering credentials, embedder
 * data, invitation data and a provider type.
 */
using System;
using Eltaria.DataObject.AuthAndRegister;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class SigninRequest
    {
        public AccessProviderTypeSdo ProviderType { get; set; }
        /// <summary>
        /// There is no setter, so only this initializer assigns it, and each new instance gets its
        /// own fresh Guid.
        /// </summary>
        public Guid Id { get; } = System.Guid.NewGuid();
        public string AuthentificationRequestCallbackUrl { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string PinCode { get; set; }
        public string EmbedderSignedRequest { get; set; }
        public string EmbedderAppId { get; set; }
        /// <summary>
        /// Nullable, so it stays null when no key is given.
        /// </summary>
        public Guid? InvitationKey { get; set; }
        public string InvitationCode { get; set; }
        public string OpenEltariaKey { get; set; }
        public string Permalink { get; set; }
    }
}
