/*
 * Two enums name the measures a statistics request can ask for. MetricGridStats holds grid values
 * and columns, from clicks, leads and shares to per-network counts for Twitter, Facebook and
 * LinkedIn. MetricStats holds numeric measures such as cost, view durations, bandwidth, storage,
 * tree figures and ratios. No member has an explicit value, so each member's integer is its
 * position counted from zero. Some names appear in both enums, but the two types number them
 * separately: TwitterRetweets is 53 in MetricGridStats and 31 in MetricStats.
 */
using System.Linq;

namespace Eltaria.DataObject.StatsV2.Request
{
    /// <summary>
    /// Values follow declaration order, so a member added anywhere but the end shifts every later
    /// integer. For example, Reactions is 51 and TwitterRetweets 53, and a member inserted before
    /// them would change both.
    /// </summary>
    public enum MetricGridStats
    {
        Click,

        Lead,

        Share,

        PotentialReach,

        CompanyShare,

        TwitterReaction,

        Like,

        Comment,

        View,

        Impression,

        Visit,

        RatioVisit,

        Date,

        Title,

        NbPosts,

        Facebook,

        FacebookPage,

        Twitter,

        TwitterPage,

        Linkedin,

        LinkedinPage,

        Other,

        SuperAmbassador,

        Total,

        Post,

        Date2,

        Ugc,

        NbUsers,

        Reach,

        Followers,

        ViewProgressAverage,

        TotalViewDuration,

        CompleteViews,

        UniqueViewers,

        Duration,

        Context,

        LeadForm,

        LeadSite,

        Origin,

        SOcialNetwork,

        Sent,

        UniqueClick,

        Open,

        UniqueOpen,

        OpenRatio,

        ClickRatio,

        ClickToOpenRatio,
        SentMessages,

        NbChatUsers,
        PaidMedia,
        NbParticipants,

        //Validated with doc from Twitter
        Reactions,

        Comments,

        TwitterRetweets,

        TwitterFavs,

        TwitterQuotes,

        TwitterReplies,


        //Validated with doc from FB
        FacebookShares,

        FacebookLikes,

        FacebookComments,

        FacebookReactions,


        //Validated with doc from Linkedin
        LinkedinClicks,
        LinkedinComments,
        LinkedinEngagement,
        LinkedinImpressions,
        LinkedinLikes,
        LinkedinShares,
        SortName,
        LinkedinReactions,

        Interactions,
        UniqueImpression,
        NbRegistered,
        Invitation,
        LikeReceived,
        NbParrains,
        NewUsers
    }

    /// <summary>
    /// Numbering here also starts at zero: Number is 0 and CharCount is 30. Existing values stay
    /// the same only when new members go after RatioEngagedActive.
    /// </summary>
    public enum MetricStats
    {
        Number,
        Cost,
        Reach,
        TotalViewDurationSeconds,
        TotalViewDurationMinutes,
        AverageViewDuration,
        UniqueViewers,
        CompleteViews,
        AveragePercentWatched,
        VideoWatched,
        BytesOut,
        BytesIn,
        VideoBytesOut,
        VideoBytesIn,
        StorageChanges,
        OccupiedStorage,
        EncodedMinutes,
        TreePrice,
        TreeLifetimeC02,
        Networks,
        NbUsers,
        NbFollowers,
        AverageTimeUserRequestResolution,
        AverageTimeUserRequestResponse,
        ShareRatio,
        ReachRatio,
        HitRatio,
        CostRatio,
        ActiveAmbassadorRatio,
        EnabledUsers,
        CharCount,

        //Validated with doc from Twitter
        TwitterRetweets,
        TwitterFavs,
        TwitterQuotes,
        TwitterReplies,

        //Validated with doc from FB
        FacebookShares,
        FacebookLikes,
        FacebookComments,
        FacebookReactions,

        //Validated with doc from Linkedin
        LinkedinClicks,
        LinkedinComments,
        LinkedinEngagement,
        LinkedinImpressions,
        LinkedinUniqueImpressions,
        LinkedinLikes,
        LinkedinShares,
        LinkedinReactions,

        Interactions,
        LinkedinClickThroughRate,
        UniqueImpressions,
        TotalTokensContentGeneration,
        HitThroughAction,
        LeadThroughAction,
        PaidMediaThroughAction,
        HitActionAggregated,
        LeadActionAggregated,
        RatioEngagedActive
    }
}
