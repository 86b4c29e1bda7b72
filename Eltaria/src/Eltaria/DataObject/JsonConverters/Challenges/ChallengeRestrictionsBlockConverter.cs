/*
 * Chooses the concrete restrictions block subtype from the JSON object's Type value during
 * Newtonsoft.Json deserialisation. Create only picks the subtype and returns an empty instance of
 * it, with one class per known block type.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Challenges.Restrictions;

namespace Eltaria.DataObject.JsonConverters.Challenges
{
    public class ChallengeRestrictionsBlockConverter : JsonCreationConverter<ChallengeRestrictionsBlockSdo>
    {
        /// <summary>
        /// Selects the block subtype from "Type". The base block is abstract, so a missing or
        /// unknown type returns null.
        /// </summary>
        protected override ChallengeRestrictionsBlockSdo Create(System.Type objectType, JObject jObject)
        {
            // Value<string> reads the property by its exact name, "Type". If the property is
            // missing the result is null, which TryParse rejects, so the method reaches the final
            // return null.
            var blockType = jObject.Value<string>(nameof(ChallengeRestrictionsBlockSdo.Type));
            // The parse is case-sensitive and also accepts numeric strings. A number that names no
            // member parses successfully and then falls to the default branch.
            if (System.Enum.TryParse(blockType, out ChallengeRestrictionsBlockType type))
            {
                switch (type)
                {
                    case ChallengeRestrictionsBlockType.Campaign:
                        return new ChallengeCampaignRestrictionsBlockSdo();
                    case ChallengeRestrictionsBlockType.SourceSocialNetwork:
                        return new ChallengeSourceSocialNetworkRestrictionsBlockSdo();
                    case ChallengeRestrictionsBlockType.TargetSocialNetwork:
                        return new ChallengeTargetSocialNetworkRestrictionsBlockSdo();
                    case ChallengeRestrictionsBlockType.Group:
                        return new ChallengeGroupRestrictionsBlockSdo();
                    case ChallengeRestrictionsBlockType.Mobile:
                        return new ChallengeMobileRestrictionsBlockSdo();
                    default:
                        return null;
                }
            }

            return null;
        }
    }
}
