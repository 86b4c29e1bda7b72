using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Common.Models.SocialNetworks;

namespace Eltaria.Mobile.Core.ViewModels.Base
{
    /// <summary>
    /// A social account linked to the user: its provider and the mode it was authorized for.
    /// </summary>
    public class SocialNetworkAssociation
    {
        public AccessProviderTypeSdo AccessProvider { get; set; }

        public SocialAuthorizationMode AuthorizationMode { get; set; }
    }
}
