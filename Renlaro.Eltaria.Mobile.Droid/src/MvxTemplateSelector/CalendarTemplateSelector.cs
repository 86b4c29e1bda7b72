/*
 * Holds MvvmCross template selectors, each mapping a list item's view model to an Android layout
 * resource id. In most of them SelectItemViewType returns the layout id itself as the view type
 * and GetItemLayoutId passes it back unchanged, so each distinct layout becomes its own
 * RecyclerView view type. The chat participant selector instead returns one fixed layout from both
 * methods. Checks run in order and the first match wins, with a default layout when none match; in
 * the selectors that test for null, a null item also gets the default.
 */
using Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Badges;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.Utils;
using Eltaria.DataObject.Post;
using System.Linq;
using Eltaria.DataObject;
using static AndroidX.RecyclerView.Widget.AsyncListDiffer;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{
    /// <summary>
    /// Retourne la template d'un élément de l'agenda en fonction du type de post (UGC, Share, Event).
    /// </summary>
    public class CalendarTemplateSelector : MvxTemplateSelector<CalendarDayViewModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(CalendarDayViewModel calendarItem)
        {
            // A share takes precedence over UGC when both are set; a null item or Event falls
            // through to the post layout.
            if (calendarItem?.Event?.ShareVm != null)
            {
                return Resource.Layout.eltaria_calendar_event_share_list_item;
            }

            if(calendarItem?.Event?.UGCVm != null)
            {
                return Resource.Layout.eltaria_calendar_event_mo_list_item;
            }
            return Resource.Layout.eltaria_calendar_event_post_list_item;
        }
    }

    public class PostDetailCommentTemplateSelector : MvxTemplateSelector<CommentViewModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(CommentViewModel commentViewModel)
        {
            // A non-empty image list wins over attached files. An empty image list falls through
            // to the file check, which only tests that FileInfos is non-null.
            if (commentViewModel.Images is not null && commentViewModel.Images.Any())
            {
                return Resource.Layout.eltaria_postdetail_comment_image_item;
            }

            if (commentViewModel.FileInfos != null)
            {
                return Resource.Layout.eltaria_postdetail_comment_file_item;
            }

            return Resource.Layout.eltaria_postdetail_comment_text_item;
        }
    }

    public class PostDetailTemplateSelector : MvxTemplateSelector<GridPostViewModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(GridPostViewModel recommendedItem)
        {
            if (recommendedItem?.Post != null)
            {
                // The no-content layout is used only for quiz, usc or Event posts whose Image is
                // null or empty; posts of other types without an image keep the standard layout.
                if (IsNotImagePostType(recommendedItem.Post.PostSocType) && string.IsNullOrEmpty(recommendedItem.Post.Image))
                {
                    return Resource.Layout.eltaria_recommended_post_item_nocontent;
                }
            }

            return Resource.Layout.eltaria_recommended_post_item;
        }
        
        private bool IsNotImagePostType(PostSocTypeSdo postType)
        {
            return postType == PostSocTypeSdo.quiz
                   || postType == PostSocTypeSdo.usc
                   || postType == PostSocTypeSdo.Event;
        }
    }

    public class SocialNetworkChooserTemplateSelector : MvxTemplateSelector<SocialNetworkButtonViewModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(SocialNetworkButtonViewModel socialNetwork)
        {
            // Only the presence of Reactions is tested, so even an empty collection selects the
            // post-specific layout.
            if (socialNetwork?.Reactions != null)
            {
                return Resource.Layout.eltaria_sociallinks_forpost_item;
            }

            return Resource.Layout.eltaria_sociallinks_item;
        }
    }

    public class TagElementTemplateSelector : MvxTemplateSelector<TagElementViewModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(TagElementViewModel tagElement)
        {
            if (tagElement != null)
            {
                // Channels get their own layout; null elements and non-channel elements share the
                // default one.
                if (tagElement.IsChannel)
                {
                    return Resource.Layout.eltaria_add_element_view_item_channel;
                }
            }

            return Resource.Layout.eltaria_add_element_view_item;

        }
    }

    public class WofBadgeDetailUsersTemplateSelector : MvxTemplateSelector<WallOfFameDetailUserViewModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected override int SelectItemViewType(WallOfFameDetailUserViewModel user)
        {
            // Separator rows use a dedicated layout, so the list can mix separators and users
            // under two view types.
            if (user != null && user.IsSeparator)
            {
                return Resource.Layout.eltaria_wof_detail_user_list_item_separator;
            }

            return Resource.Layout.eltaria_wof_detail_user_list_item;
        }
    }

    /// <summary>
    /// Retourne la template d'un participant au chat.
    /// </summary>
    public class ChatMessageDetailTemplateSelector : MvxTemplateSelector<ChatRoomDetailParticipantViewModel>
    {
        /// <summary>
        /// Both methods return the same layout, so this list always has a single view type whatever
        /// the participant.
        /// </summary>
        public override int GetItemLayoutId(int fromViewType)
        {
            return Resource.Layout.eltaria_add_element_view_item_user_2;
        }

        protected override int SelectItemViewType(ChatRoomDetailParticipantViewModel post)
        {
            return Resource.Layout.eltaria_add_element_view_item_user_2;
        }
    }
}
