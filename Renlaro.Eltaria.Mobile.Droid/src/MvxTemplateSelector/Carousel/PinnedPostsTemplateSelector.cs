/*
 * Chooses carousel card layouts for pinned and trending posts from the post's kind and, for live
 * posts, the match state carried by the view model. Each selector returns a layout resource id,
 * which GetItemLayoutId passes through unchanged as the view type. The checks run in a fixed
 * order, so a post that matches several tests gets the layout of the first one.
 */
using Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.Moblock.Moblock.Pronostic;
using Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.Moblock.Moblock.Quiz;
using Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.Moblock.Moblock.SmartPoll;
using Renlaro.Eltaria.Mobile.Droid.Resources.layout.Post.Moblock.SponsoMoblock;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.Match;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Carousel
{
    public class PinnedPostsTemplateSelector : MvxTemplateSelector<PinnedPostViewModel>
    {
        public override int GetItemLayoutId(int fromViewType) => fromViewType;

        /// <summary>
        /// The extension checks run IsIdea, IsCtaEvent, IsCtaUsc, IsCtaInvitation, IsQuizz, then
        /// IsPoll; the first true one decides, and only posts failing all of them reach the soc
        /// type switch.
        /// </summary>
        protected override int SelectItemViewType(PinnedPostViewModel item)
        {
            if (item.Post.IsIdea())
                return Resource.Layout.item_carousel_post_idea;

            if (item.Post.IsCtaEvent())
                return Resource.Layout.item_carousel_post_cta_event;

            if (item.Post.IsCtaUsc())
                return Resource.Layout.item_cta_usc;

            if (item.Post.IsCtaInvitation())
                return Resource.Layout.item_carousel_post_cta_invitation;

            if (item.Post.IsQuizz())
                return Resource.Layout.item_carousel_post_quizz;

            if (item.Post.IsPoll())
            {
                // A smart poll needs both a subtype value and that value being SmartPoll; a null
                // subtype gets the plain poll card.
                if (item.Post.PostSocSubType.HasValue && item.Post.PostSocSubType.Value == PostSocSubtypeSdo.SmartPoll)
                    return Resource.Layout.item_carousel_post_smart_poll;

                return Resource.Layout.item_carousel_post_poll;
            }

            switch (item.Post.PostSocType)
            {
                case PostSocTypeSdo.live:
                    // Live match states are tested in priority order: prognosis still changeable,
                    // then match in progress, then match ended; if none holds, the generic
                    // placeholder layout is used.
                    if (item.MatchInfos.CanChangePrognosis)
                        return Resource.Layout.item_match_prono;
                    if (item.MatchInfos.IsMatchInProgress)
                        return Resource.Layout.item_match_prono_disabled;
                    if(item.MatchInfos.MatchEnded)
                        return Resource.Layout.item_match_end_prono;
                    return Resource.Layout.item_generic_in_progress;
                // Every other soc type falls back to the item_carousel_post_forced_campain card.
                default:
                    return Resource.Layout.item_carousel_post_forced_campain;
            }
        }
    }

    public class TrendingPostsTemplateSelector : MvxTemplateSelector<TrendingPostViewModel>
    {
        public override int GetItemLayoutId(int fromViewType) => fromViewType;

        /// <summary>
        /// Trending posts only distinguish recipe, TV show and live soc types; a live post gets the
        /// end variant once MatchEnded is true, and everything else gets
        /// item_carousel_forced_campain.
        /// </summary>
        protected override int SelectItemViewType(TrendingPostViewModel item)
        {
            if (item.Post.PostSocType == PostSocTypeSdo.ContentRecipe)
                return Resource.Layout.item_carousel_forced_recipe;

            if (item.Post.PostSocType == PostSocTypeSdo.ContentTvShow)
                return Resource.Layout.item_carousel_forced_content_tv_show;

            if(item.Post.PostSocType== PostSocTypeSdo.live)
            {
                if (item.MatchInfos.MatchEnded)
                    return Resource.Layout.item_carousel_forced_match_prediction_end;

                return Resource.Layout.item_carousel_forced_match_prediction;
            }

            return Resource.Layout.item_carousel_forced_campain;
        }
    }
}
