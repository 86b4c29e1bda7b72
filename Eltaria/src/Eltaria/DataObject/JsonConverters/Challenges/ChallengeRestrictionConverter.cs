/*
 * Picks the concrete challenge restriction class from the JSON "Type" string, so one restriction
 * field can hold the campaign, social network, target social network, mobile or channel variant.
 * Create only constructs the object and reads no other field.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Challenges.Restrictions;

namespace Eltaria.DataObject.JsonConverters.Challenges
{
    public class ChallengeRestrictionConverter : JsonCreationConverter<ChallengeRestrictionSdo>
    {
        protected override ChallengeRestrictionSdo Create(System.Type objectType,
            JObject jObject)
        {
            var restrictionType = jObject.Value<string>("Type");
            // The TryParse result is ignored, so a missing or unparsable Type leaves the enum's
            // zero value, which the switch handles like a parsed value of that number.
            System.Enum.TryParse(restrictionType, out ChallengeRestrictionTypeSdo type);

            switch (type)
            {
                case ChallengeRestrictionTypeSdo.Campaign:
                    return new ChallengeCampaignRestrictionSdo();
                case ChallengeRestrictionTypeSdo.SocialNetwork:
                    return new ChallengeSocialNetworkRestrictionSdo();
                case ChallengeRestrictionTypeSdo.TargetSocialNetwork:
                    return new ChallengeTargetSocialNetworkRestrictionSdo();
                case ChallengeRestrictionTypeSdo.Mobile:
                    return new ChallengeMobileRestrictionSdo();
                case ChallengeRestrictionTypeSdo.Channel:
                    return new ChallengeChannelRestrictionSdo();
                default:
                    return new ChallengeRestrictionSdo();
            }
        }
    }
}
