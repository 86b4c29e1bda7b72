/*
 * Chooses a newsfeed card layout per item: post and chat items map directly, while moblock items
 * first look at a soc type stored in their metadata and then at whether they carry an image. A
 * null item and any unlisted type both get the image-and-text card.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.NewsFeed;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using System.Linq;
using Eltaria.DataObject.Post;
using Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.NewsFeedItems;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{
    public class NewsfeedTemplateSelector : MvxTemplateSelector<NewsfeedItemViewModel>
    {
        public override int GetItemLayoutId(int fromViewType) => fromViewType;

        protected override int SelectItemViewType(NewsfeedItemViewModel newsfeedItem)
        {
            if (newsfeedItem is null)
                return Resource.Layout.newsfeed_item_image_and_text;

            switch (newsfeedItem.Type)
            {
                case NewsFeedItemTypeSdo.NewsFeedPostItem:
                    return Resource.Layout.newsfeed_item_post;
                case NewsFeedItemTypeSdo.Moblock:
                    if(newsfeedItem.Datas is not null)
                    {
                        // Takes the first metadata entry keyed PostSocType and turns its value
                        // into a string; a null value stays null through the ?. operator.
                        var socTypeString = newsfeedItem
                                                .Datas
                                                .Metadatas
                                                .FirstOrDefault(meta => meta.Key == NewsFeedItemMetadataKeySdo.PostSocType)
                                                .Value?
                                                .ToString();
                        // The metadata holds the enum's numeric value as text and is parsed with
                        // int.Parse, so a non-numeric string throws; a null string becomes none
                        // and skips both content checks.
                        var socType = socTypeString is null ? PostSocTypeSdo.none : (PostSocTypeSdo)System.Enum.ToObject(typeof(PostSocTypeSdo), int.Parse(socTypeString));
                        if (socType == PostSocTypeSdo.ContentRecipe)
                            return Resource.Layout.newsfeed_item_recipe;
                        if (socType == PostSocTypeSdo.ContentTvShow)
                            return Resource.Layout.newsfeed_item_tv_show;
                    }
                    // Moblocks that are neither recipe nor TV show, or that have no Datas, reach
                    // this image check: a null or empty image URL gives the text-only card.
                    if (string.IsNullOrEmpty(newsfeedItem.ContentImageUrl))
                        return Resource.Layout.newsfeed_item_text;
                    return Resource.Layout.newsfeed_item_image_and_text;
                case NewsFeedItemTypeSdo.ChatMessage:
                    return Resource.Layout.newsfeed_item_chat_message;
            }

            return Resource.Layout.newsfeed_item_image_and_text;
        }
    }
}
