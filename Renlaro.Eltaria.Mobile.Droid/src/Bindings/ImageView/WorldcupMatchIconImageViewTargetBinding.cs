/*
 * Loads an animated match icon into an ImageView through GlideHelper, choosing the drawable from
 * the current company's CompetitionType each time the binding updates. The bound value plays no
 * part, so the choice follows EltariaApp's state at update time.
 */
using Android.Graphics;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Shows the match icon chosen by the company's competition type, in the views text colour;
    /// the bound value is unused.
    /// </summary>
    public class WorldcupMatchIconImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, object>
    {
        public WorldcupMatchIconImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, object value)
        {
            // Question3 and Question5 share the q2 animation, and this branch returns before
            // tinting, so no colour filter is set here and any filter applied earlier stays on the
            // view.
            if (EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == global::Eltaria.DataObject.Competition.CompetitionTypeSdo.Question3 ||
                EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == global::Eltaria.DataObject.Competition.CompetitionTypeSdo.Question5)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.q2_animation_10_45).Into(target);
                return;
            }

            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.d2p_animation).Into(target);
            // Only the d2p animation is tinted; SrcIn keeps the drawable's alpha and replaces its
            // colours with the theme's foreground colour.
            target.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
        }
    }
}
