/*
 * Per-user activity metrics, covering totals such as likes, comments, shares and trees planted,
 * plus flags for linked social accounts and KYC checks. Values are explicit and run to
 * IsKycChecked 34. The number 8 is unassigned between TotalReads 7 and TotalBadges 9. A new metric
 * needs an unused number, because giving it a taken number would make it an alias of an existing
 * member.
 */
namespace Eltaria.DataObject.User.ActivityMetrics
{
    public enum UserActivityMetricTypeSdo
    {
        None=0,
        TotalLikes=1,
        TotalComments=2,
        IsNewUser=3,
        IsUsingMobileApp=4,
        TotalSocialAccountsLinked=5,
        IsAcceptingNotifications=6,
        TotalReads=7,
        TotalBadges = 9,
        TotalShares=10,
        TotalArticleUgcAccepted=11,
        TotalMyPostIsLiked=12,
        TotalMyPostIsShared=13,
        TotalMyPostIsCommented=14,
        TotalCtaEventClicked=15,
        TotalTwitterFollowers=16,
        PositionSignUp=17,
        Human=18,
        Loquacious=19,
        IsFacebookSoaLinked=20,
        IsTwitterSoaLinked=21,
        IsGoogleSoaLinked=22,
        IsLinkedInSoaLinked=23,
        IsYammerSoaLinked=24,
        IsXingSoaLinked=25,
        IsVkontakteSoaLinked=26,
        Rookie=27,
        TotalCommentsExceptLiveComments = 28,
        HasPrognosis = 29,
        TotalPrognosesWon = 30,
        TotalTreesPlanted = 31,
        TotalExternalClicks = 32,
        IsKycCheckedAbortedKyc = 33,
        IsKycChecked = 34
    }
}
