/*
 * Challenge goal kinds 0 to 8; values 0 to 5 match ChallengeTemplateSdo, and the counted activity
 * goals go past it.
 */
namespace Eltaria.DataObject.Challenges
{
    public enum ChallengeGoalTypeSdo
    {
        None = 0,
        Points = 1,
        Invitation = 2,
        Ugc = 3,
        Like = 4,
        LikedUgc = 5,
        CountedActivity = 6,
        CountedOfflineActivity = 7,
        CountedOnlineActivity = 8
    }
}
