/*
 * Restriction blocks; unlike ChallengeRestrictionTypeSdo there is no None, so Campaign is 0.
 */
namespace Eltaria.DataObject.Challenges.Restrictions
{
    public enum ChallengeRestrictionsBlockType
    { 
        Campaign,
        SourceSocialNetwork,
        TargetSocialNetwork,
        Group,
        Mobile,
    }
}
