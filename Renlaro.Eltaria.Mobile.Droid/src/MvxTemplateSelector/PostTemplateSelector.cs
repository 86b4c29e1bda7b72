/*
 * Maps each post moblock to its feed card layout, mainly by soc type and, for some types, by
 * subtype, draft state or match state. The returned layout resource id is also the view type, so
 * GetItemLayoutId returns it unchanged. Five text-style soc types share one text card.
 */
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.Moblock.Moblock.Pronostic;
using Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.Moblock.Moblock.Quiz;
using Renlaro.Eltaria.Mobile.Droid.Services;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.Match;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using View = Android.Views.View;
using Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.Moblock.SponsoMoblock;
using Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.Moblock.Moblock.SmartPoll;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{
    public class PostTemplateSelector : MvxTemplateSelector<PostMoblockViewModel>
    {
        public override int GetItemLayoutId(int fromViewType) => fromViewType;

        protected override int SelectItemViewType(PostMoblockViewModel viewModel)
        {
            switch (viewModel.Post.PostSocType)
            {
                // Announcements have a dedicated card; the five soc types that follow all render
                // with the plain text card.
                case PostSocTypeSdo.Anouncement:
                    return Resource.Layout.item_post_announcement;
                case PostSocTypeSdo.ShortMessage:
                case PostSocTypeSdo.Message:
                case PostSocTypeSdo.SystemMessage:
                case PostSocTypeSdo.MessageMobs:
                case PostSocTypeSdo.Information:
                    return Resource.Layout.item_post_text;
                case PostSocTypeSdo.quiz:
                    // Draft quizzes get the incomplete card; a quiz in any other state gets the
                    // full quiz card.
                    return viewModel.Post.State == PostSocStateSdo.draft
                        ? Resource.Layout.moblock_card_quiz_incomplete
                        : Resource.Layout.moblock_card_quiz;
                case PostSocTypeSdo.poll:
                    return Resource.Layout.moblock_card_poll;
                case PostSocTypeSdo.MoBlock:
                    // Both smart poll subtypes share one card; any other MoBlock subtype,
                    // including a missing one, gets the sponso card.
                    if (viewModel.Post.PostSocSubType == PostSocSubtypeSdo.SmartPoll
                        || viewModel.Post.PostSocSubType == PostSocSubtypeSdo.SmartPollMultiple)
                        return Resource.Layout.moblock_card_smart_poll;

                    return Resource.Layout.moblock_card_sponso;
                case PostSocTypeSdo.Media:
                    // The subtype decides the media card: image and YouTube video each have their
                    // own layout.
                    if (viewModel.Post.PostSocSubType == PostSocSubtypeSdo.MediaImage)
                        return Resource.Layout.item_post_image;
                    if (viewModel.Post.PostSocSubType == PostSocSubtypeSdo.MediaVideoYoutube)
                        return Resource.Layout.item_post_video;
                    // Media subtypes other than image and YouTube video get the text card.
                    return Resource.Layout.item_post_text;
                case PostSocTypeSdo.ContentRecipe:
                    return Resource.Layout.moblock_card_recipe;
                case PostSocTypeSdo.ContentTvShow:
                    return Resource.Layout.moblock_card_tv_show;
                case PostSocTypeSdo.live:
                    // Only MatchEnded is checked here; any live post whose match has not ended
                    // gets the prediction card.
                    if (viewModel.MatchInfos.MatchEnded)
                        return Resource.Layout.moblock_card_match_prediction_end;
                    return Resource.Layout.moblock_card_match_prediction;
            }

            // Unlisted soc types also fall back to the text card.
            return Resource.Layout.item_post_text;
        }
    }
}
