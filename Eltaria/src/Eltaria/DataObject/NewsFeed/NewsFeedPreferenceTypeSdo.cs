/*
 * Follow preferences after commenting, liking or sharing; Unknown is 0.
 */
namespace Eltaria.DataObject.NewsFeed
{
    public enum NewsFeedPreferenceTypeSdo
    {
        Unknown,
        FollowAfterCommenting,
        FollowAfterLiking,
        FollowAfterSharing
    }
}
