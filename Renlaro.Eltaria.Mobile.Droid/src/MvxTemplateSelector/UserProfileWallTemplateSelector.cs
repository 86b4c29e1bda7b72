/*
 * Chooses the layout for each entry on a user's profile wall from the feed item type and, for
 * posts, comments and replies, from the post's soc type and image. A null entry and any unlisted
 * type both fall back to the image message layout. The layout id is also the view type.
 */
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.NewsFeedItems;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User.DetailPage.Sections.UserFeed;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{

    public class UserProfileWallTemplateSelector : MvxTemplateSelector<UserFeedViewModel>
    {
        public override int GetItemLayoutId(int fromViewType) => fromViewType;
        protected override int SelectItemViewType(UserFeedViewModel userFeed)
        {
            if (userFeed is not null)
            {
                switch (userFeed.Type)
                {
                    case UserFeedItemTypeSdo.ImageGallery:
                    case UserFeedItemTypeSdo.VideoGallery:
                        return Resource.Layout.newsfeed_item_gallery;

                    case UserFeedItemTypeSdo.Post:

                        // For posts the order is: MessageMobs gets the system message layout,
                        // ContentRecipe the recipe layout, then a null or empty image URL the
                        // plain message layout, and otherwise the image message layout.
                        if (userFeed.Post.PostSocType == PostSocTypeSdo.MessageMobs)
                            return Resource.Layout.user_profile_system_message_item;

                        if (userFeed.Post.PostSocType == PostSocTypeSdo.ContentRecipe)
                            return Resource.Layout.user_profile_recipe_messsage_item;

                        if (string.IsNullOrEmpty(userFeed.Post.ContentImageUrl))
                            return Resource.Layout.user_profile_message_item;

                        return Resource.Layout.user_profile_image_message_item;

                    case UserFeedItemTypeSdo.Comment:
                    case UserFeedItemTypeSdo.Reply:
                        // Comments and replies get the image variant only when the post has an
                        // image URL and is neither a recipe nor a MessageMobs post.
                        if (userFeed.Post.PostSocType == PostSocTypeSdo.ContentRecipe
                            || userFeed.Post.PostSocType == PostSocTypeSdo.MessageMobs
                            || string.IsNullOrEmpty(userFeed.Post.ContentImageUrl))
                            return Resource.Layout.user_profile_comment_message_item;

                        return Resource.Layout.user_profile_comment_image_message_item;

                    case UserFeedItemTypeSdo.SimpleReaction:
                        return Resource.Layout.user_profile_reaction_message_item;

                    default:
                        return Resource.Layout.user_profile_image_message_item;
                }
            }

            // Reached only for a null entry.
            return Resource.Layout.user_profile_image_message_item;

        }
    }
}
