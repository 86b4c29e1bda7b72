/*
 * Badge criteria fields, numbered by declaration order from Manual at 0 except where a value is
 * pinned.
 */
using System;

namespace Eltaria.DataObject.Badge
{
    /// <summary>
    /// Enum of the different field other than the actiontype that are available to use for the badge criterias 
    /// </summary>
    public enum BadgeCriteriaFieldSdo
    { 
        Manual,
        TotalLikes,
        TotalComments,
        IsNewUser,
        IsUsingMobileApp,
        TotalSocialAccountsLinked,
        IsAcceptingNotifications,
        TotalReads,
        /// <summary>
        /// Pinned to 9, so 8 is skipped after TotalReads at 7; every later member counts up from
        /// here, TotalShares being 10.
        /// </summary>
        TotalBadges = 9,
        TotalShares,
        TotalArticleUgcAccepted,
        TotalMyPostIsLiked,
        TotalMyPostIsShared,
        TotalMyPostIsCommented,
        TotalCtaEventClicked,
        RankBadgeLeaderboardRank,
        RankBadgeLeaderboardPoints,
        TotalTwitterFollowers,
        PositionSignUp,
        Human,
        Loquacious,
        IsFacebookSoaLinked,
        IsTwitterSoaLinked,
        IsGoogleSoaLinked,
        IsLinkedInSoaLinked,
        IsYammerSoaLinked,
        IsXingSoaLinked,
        IsVkontakteSoaLinked,
        Rookie,
        HasPrognosis,
        TotalPrognosesWon,
        TotalTreesPlanted,
        TotalExternalClicks,
    }
}
