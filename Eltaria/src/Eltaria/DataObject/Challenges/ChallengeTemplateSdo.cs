/*
 * Challenge templates, valued exactly like the first six ChallengeGoalTypeSdo members.
 */
namespace Eltaria.DataObject.Challenges
{
    public enum ChallengeTemplateSdo
    {
        None = 0,
        Points = 1,
        Invitation = 2,
        Ugc = 3,
        Like = 4,
        LikedUgc = 5
    }
}
