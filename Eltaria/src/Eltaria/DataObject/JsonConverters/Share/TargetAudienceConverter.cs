/*
 * Picks the target audience class, Facebook or LinkedIn, from the JSON "Network" string. Other
 * networks give null.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Share.TargetAudience;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.JsonConverters.Share
{
    public class TargetAudienceConverter : JsonCreationConverter<TargetAudienceSdo>
    {
        protected override TargetAudienceSdo Create(System.Type objectType, JObject jObject)
        {
            var socialNetworkNameString = jObject.Value<string>("Network");
            // The enum members are lowercase (facebook, linkedin) and parsing is case-sensitive. A
            // failed parse is not checked and leaves the zero value, which the switch treats like
            // any parsed one.
            System.Enum.TryParse(socialNetworkNameString, out SocialNetworkNameSdo socialNetworkName);

            switch (socialNetworkName)
            {
                case SocialNetworkNameSdo.facebook:
                    return new FacebookTargetAudienceSdo();
                case SocialNetworkNameSdo.linkedin:
                    return new LinkedInTargetAudienceSdo();
                default:
                    return null;
            }
        }
    }
}
