/*
 * Turns user profile feed data objects into the view model that matches each item's exact runtime
 * class. Where that view model takes them, the profile's username and user ID are passed through.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.User.DetailPage.Sections.UserFeed;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class NewUserProfileExtensions
    {
        public static UserFeedViewModel ToViewModel(this UserFeedItemSdo item, string username, Guid userId)
        {
            // Matching uses exact type equality rather than is-checks, so a subclass of a listed
            // type falls through to the base UserFeedViewModel.
            Type itemType = item.GetType();

            if (itemType == typeof(CompanyShareUserFeedItemSdo))
            {
                return new ShareUserFeedViewModel(item as CompanyShareUserFeedItemSdo, username, userId);
            }
            else if (itemType == typeof(ShareUserFeedItemSdo))
            {
                return new ShareUserFeedViewModel(item as ShareUserFeedItemSdo, username, userId);
            }
            else if (itemType == typeof(PostUserFeedItemSdo))
            {
                return new UgcUserFeedViewModel(item as PostUserFeedItemSdo, username, userId);
            }
            else if (itemType == typeof(CommentFeedItemSdo))
            {
                return new CommentUserfeedViewModel(item as CommentFeedItemSdo, username, userId);
            }
            else if (itemType == typeof(KudosFeedItemSdo))
            {
                // Kudos items are built without the username or user ID.
                return new KudosUserFeedViewModel(item as KudosFeedItemSdo);
            }
            else
            {
                return new UserFeedViewModel(item);
            }
        }

        public static List<UserFeedViewModel> ToViewModels(this IEnumerable<UserFeedItemSdo> items, string username, Guid userId)
        {
            // Items are mapped in input order, and the outer List constructor copies the list that
            // ToList builds.
            return new List<UserFeedViewModel>(
                items.Safe().Select(i => i.ToViewModel(username, userId)).ToList());
        }
    }
}
