/*
 * A user's standing in a challenge: not registered, registered without points, or ranked.
 */
namespace Eltaria.DataObject.Challenges
{
    public enum ChallengeUserRankStatusSdo
    {
        NotRegistered,
        NoPoints,
        Ranked
    }
}
