/*
 * Chooses the card layout for a pinned-post carousel item by testing the post's kind in a fixed
 * order: idea, event call to action, usc call to action, quiz, poll, match, and then media
 * content. Items without a post get the no-media layout. The returned layout id doubles as the
 * view type, which GetItemLayoutId hands back unchanged.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector.Carousel
{
    /// <summary>
    /// Retourne la template de la carte sociale (Fan Cards) à tout à la une ou à la une récent.
    /// </summary>
    public class PinnedPostsTemplateSelectorV2 : MvxTemplateSelector<PostMoblockViewModel>
    {
        public override int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        /// <summary>
        /// Retourne la template de la carte à tout à la une ou à la une récent.
        /// </summary>
        protected override int SelectItemViewType(PostMoblockViewModel item)
        {
            if (item?.Post == null)
            {
                return Resource.Layout.eltaria_pinnedpost_nomedia_item;
            }

            if (item.Post.IsIdea())
            {
                return Resource.Layout.eltaria_fancard_idea_item;
            }

            if (item.Post.IsCtaEvent())
            {
                return Resource.Layout.eltaria_fancard_event_item;
            }
            
            if (item.Post.IsCtaUsc())
            {
                return Resource.Layout.eltaria_fancard_usc_item;
            }

            if (item.Post.IsQuizz())
            {
                return Resource.Layout.eltaria_fancard_quiz_item;
            }

            if (item.Post.IsPoll())
            {
                // YouTube and TikTok polls share the social-media card, and PONG has its own card.
                // Any other subtype, or a missing one, gets the plain poll card.
                if (item.Post.PostSocSubType.HasValue && 
                    (item.Post.PostSocSubType.Value == PostSocSubtypeSdo.YouTube || item.Post.PostSocSubType.Value == PostSocSubtypeSdo.TikTok))
                {
                    return Resource.Layout.eltaria_fancard_social_media_item;
                }

                if (item.Post.PostSocSubType.HasValue && item.Post.PostSocSubType.Value == PostSocSubtypeSdo.PONG)
                {
                    return Resource.Layout.eltaria_fancard_pong_item;
                }

                return Resource.Layout.eltaria_fancard_poll_item;
            }

            if (item.Post.PostSocType == PostSocTypeSdo.match)
            {
                // The match states are checked in this order, so a match that still allows a
                // prognosis change uses that card even if other flags are also set. When no flag
                // is set, the no-media layout is used.
                if (item.MatchInfos.CanChangePrognosis)
                {
                    return Resource.Layout.eltaria_po_fancard_matchchangeprognosis_item;
                }

                if (item.MatchInfos.IsMatchInProgress)
                {
                    return Resource.Layout.eltaria_fancard_matchinprogress_item;
                }

                if (item.MatchInfos.MatchEnded)
                {
                    return Resource.Layout.eltaria_fancard_matchended_item;
                }

                return Resource.Layout.eltaria_pinnedpost_nomedia_item;
            }

            // The null-conditional Count makes the comparison false when Medias is missing. For
            // example, two medias with a native PDF included skip this and fall through to the
            // image check.
            if (item.Medias?.Medias?.Count > 1 && !item.IsPdfNativeIncluded)
                return Resource.Layout.eltaria_fancard_multimedia_item;

            // Posts with no image URL reach this only after every type-specific layout has been
            // ruled out.
            if(string.IsNullOrEmpty(item.ImageUrl))
            {
                return Resource.Layout.eltaria_pinnedpost_nopicture_item;
            }

            return Resource.Layout.eltaria_fancard_default;
        }
    }
}
