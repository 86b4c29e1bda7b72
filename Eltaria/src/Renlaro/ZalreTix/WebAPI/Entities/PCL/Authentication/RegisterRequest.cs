/*
 * Extends the social registration infos with a provider type and two flags.
 * CheckPronounsBirthdayHiringFields starts as true.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialNetworksConnection;
using Eltaria.DataObject.AuthAndRegister;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class RegisterRequest : SocialRegistrationInfos
    {
        public AccessProviderTypeSdo ProviderType { get; set; }

        public bool CheckPronounsBirthdayHiringFields { get; set; } =true;

        public bool UseFieldSettings { get; set; }
    }
}
