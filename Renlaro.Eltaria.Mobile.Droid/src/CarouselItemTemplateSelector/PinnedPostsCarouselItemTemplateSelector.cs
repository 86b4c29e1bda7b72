/*
 * Picks the carousel row layout for a pinned post from the post's kind. It tests idea, CTA event,
 * CTA USC, CTA invitation, quizz and poll in that order, and the first match wins. A post matching
 * none of them gets the marketplace pinned row.
 */
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;

using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Renlaro.Eltaria.Mobile.Droid.R;

namespace Renlaro.Eltaria.Mobile.Droid.CarouselItemTemplateSelector
{
    public class PinnedPostsCarouselItemTemplateSelector : CarouselTemplateSelectorBase<PinnedPostViewModel>
    {
        public PinnedPostsCarouselItemTemplateSelector(int itemTemplateId)
            : base(itemTemplateId)
        {
        }

        public override int SelectItemTemplateId(PinnedPostViewModel item)
        {
            // Order matters, because a post that satisfied two checks would take the earlier
            // layout.
            if (item.Post.IsIdea())
                return Resource.Layout.row_idea_carousel;

            if(item.Post.IsCtaEvent())
                return Resource.Layout.row_cta_event_carousel;

            if(item.Post.IsCtaUsc())
                return Resource.Layout.row_cta_usc_carousel;

            if(item.Post.IsCtaInvitation())
                return Resource.Layout.row_cta_invitation_carousel;

            if(item.Post.IsQuizz())
                return Resource.Layout.row_quizz_carousel;

            if(item.Post.IsPoll())
            {
                // Only polls with the Information subtype get the information row. A null subtype
                // or any other subtype falls through to the plain poll row.
                if (item.Post.PostSocSubType != null)
                {
                    if (item.Post.PostSocSubType == global::Eltaria.DataObject.Post.PostSocSubtypeSdo.Information)
                        return Resource.Layout.row_poll_information_carousel;
                }
                return Resource.Layout.row_poll_carousel;
            }

            return Resource.Layout.row_market_pinned;
        }
    }
}
