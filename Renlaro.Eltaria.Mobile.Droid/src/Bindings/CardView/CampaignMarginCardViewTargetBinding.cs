/*
 * Removes a card's top margin when no campaign is bound. A non-null campaign leaves the layout as
 * it is.
 */
using System;
using Android.Views;
using AndroidX.CardView.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Campaign;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.CardView
{
    public class CampaignMarginCardViewTargetBinding : MvxAndroidTargetBinding
    {
        public CampaignMarginCardViewTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetType => typeof(global::AndroidX.CardView.Widget.CardView);

        protected override void SetValueImpl(object target, object value)
        {
            if (target is not global::AndroidX.CardView.Widget.CardView cardView)
            {
                return;
            }

            // Any value that is not a campaign, including null, is treated as no campaign.
            var campaign = value as CampaignSdo;

            if (campaign is null)
            {
                // The cast assumes the card's layout parameters support margins, and other types
                // would throw. Null parameters skip the change.
                var marginLayoutParams = (ViewGroup.MarginLayoutParams)cardView.LayoutParameters;

                if (marginLayoutParams is not null)
                {
                    marginLayoutParams.TopMargin = 0;
                    // Changing the margin value alone does not trigger a new layout pass, so
                    // RequestLayout is needed for it to take effect.
                    cardView.RequestLayout();
                }
            }
        }
    }
}
