/*
 * A user's response to a challenge promotion; None at 0 is the default.
 */
namespace Eltaria.DataObject.Challenges.Enums
{
    public enum ChallengePromotionStatusSdo
    { 
        None = 0,
        SeeLater = 1,
        NotInterested = 2,
        Viewed = 3
    }
}
