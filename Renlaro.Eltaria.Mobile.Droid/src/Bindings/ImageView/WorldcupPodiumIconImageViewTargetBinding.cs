/*
 * Shows the podium or winner animation in an ImageView according to the current company's
 * competition type, then tints it; the bound value is never read.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class WorldcupPodiumIconImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, object>
    {
        public WorldcupPodiumIconImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, object value)
        {
            // Question3 and Question5 share one drawable, and every other competition type gets
            // the winner drawable.
            if(EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == global::Eltaria.DataObject.Competition.CompetitionTypeSdo.Question3 ||
                EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == global::Eltaria.DataObject.Competition.CompetitionTypeSdo.Question5)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.q2_animation_13).Into(target);
            }
            else
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.d2p_winner).Into(target);
            }

            // Unlike the lost icon binding, the tint here applies after both branches, using the
            // theme's views foreground color.
            target.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
        }          
    }
}
