/*
 * Metric names carry a network prefix in lower snake case and are valued by position: the four
 * Twitter metrics are 0 to 3, the four Facebook metrics 4 to 7 and the eight LinkedIn metrics 8 to
 * 15, so inserting one shifts every later value.
 */
using System.ComponentModel;

namespace Eltaria.DataObject.SocialNetwork.Post
{
    /// <summary>
    /// The existing metrics that are available on networks statistics
    /// </summary>
    public enum SocialNetworkPostMetricSdo
    {
        // Twitter
        twitter_retweet_count,
        twitter_favorite_count,
        twitter_quote_count,
        twitter_reply_count,

        // Facebook
        facebook_shares,
        facebook_likes,
        facebook_comments,
        facebook_reactions,

        // LinkedIn
        linkedin_click_count,
        linkedin_comment_count,
        linkedin_engagement,
        linkedin_impression_count,
        linkedin_like_count,
        linkedin_share_count,
        linkedin_unique_impression_count,
        linkedin_reaction_count
    }
}
