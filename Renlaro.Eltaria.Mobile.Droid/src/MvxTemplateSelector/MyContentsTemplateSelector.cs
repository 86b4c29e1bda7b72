/*
 * Maps each of the user's content items to a row layout by its post type, and splits notifications
 * further by target social network. The layout id is the view type and GetItemLayoutId returns it
 * as is. A null item, an unmatched type, or a notification item that is not a
 * SocialNetworkContentItemViewModel all end with the not-published layout.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{
    public class MyContentsTemplateSelector : MvxTemplateSelector<MyContentItemViewModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(MyContentItemViewModel viewModel)
        {
            // A null item does not throw here; it gets the same not-published layout as an
            // unmatched type.
            if (viewModel == null)
            {
                return Resource.Layout.item_my_contents_not_published;
            }

            switch (viewModel.Type)
            {
                case PostSocTypeSdo.WorkStory:
                    return Resource.Layout.item_my_contents_wtory_with_media;
                case PostSocTypeSdo.Bookmark:
                    return Resource.Layout.item_my_contents_bookmark;
                case PostSocTypeSdo.Notification:
                    var viewModelNotification = viewModel as SocialNetworkContentItemViewModel;
                    if (viewModelNotification == null)
                    {
                        // Leaving the switch sends a notification item of another view model class
                        // to the not-published fallback below.
                        break;
                    }
                    // Every network other than facebook, not just LinkedIn, gets the LinkedIn
                    // notification layout.
                    if (viewModelNotification.TargetNetwork == SocialNetworkNameSdo.facebook)
                    {
                        return Resource.Layout.item_my_contents_notification_facebook;
                    }
                    else
                    {
                        return Resource.Layout.item_my_contents_notification_linkedin;
                    }
            }

            // Unmatched types are shown with the not-published layout.
            return Resource.Layout.item_my_contents_not_published;
        }
    }
}
