/*
 * Rule kinds, numbered 0 (SocialNetwork) through 4 (Campaign).
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums
{
    public enum RuleType
    {
        SocialNetwork,
        MinScore,
        MemberMinPoints,
        TeamMinNumber,
        Campaign
    }
}
