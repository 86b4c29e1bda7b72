/*
 * Translates a pin filter choice into two separate include flags: one for campaign-pinned posts
 * and one for Eltaria-pinned posts.
 */
namespace Eltaria.DataObject.Post
{
    public static class PostPinFilterExtensions
    {
        /// <summary>
        /// Only NotPinned and EltariaPinned exclude campaign-pinned posts; any unknown filter
        /// value includes them.
        /// </summary>
        public static bool GetCampaignPinnedPosts(this PostPinFilterSdo filter)
        {
            switch (filter)
            {
                case PostPinFilterSdo.NotPinned:
                case PostPinFilterSdo.EltariaPinned:
                    return false;
                case PostPinFilterSdo.All:
                case PostPinFilterSdo.Campaign:
                default:
                    return true;
            }
        }

        /// <summary>
        /// Mirrors the campaign method: NotPinned and Campaign exclude these posts, while All,
        /// EltariaPinned and any unlisted value include them. Example: Campaign gives false here
        /// but true for campaign pins, so only campaign-pinned posts pass both checks.
        /// </summary>
        public static bool GetEltariaPinnedPosts(this PostPinFilterSdo filter)
        {
            switch (filter)
            {
                case PostPinFilterSdo.NotPinned:
                case PostPinFilterSdo.Campaign:
                    return false;
                case PostPinFilterSdo.All:
                case PostPinFilterSdo.EltariaPinned:
                default:
                    return true;
            }
        }
    }
}
