/*
 * Restriction kinds a challenge can carry, numbered by declaration order from None at 0.
 */
using System;

namespace Eltaria.DataObject.Challenges
{
    public enum ChallengeRestrictionTypeSdo
    {
        None = 0,
        SocialNetwork,
        Campaign,
        TargetSocialNetwork,
        /// <summary>
        /// Still holds value 4, so removing it would renumber Mobile and every member after it.
        /// </summary>
        [Obsolete("Remplacer par AudienceRuleId")]
        Group,
        Mobile,
        Channel,
        Eliminator,
        RestrictedAge,
        RestrictedAgeUnknownMax,
        RestrictedGender,
        TopUserValidated
    }
}
