/*
 * Loads the winner trophy into an ImageView through GlideHelper, choosing the drawable from the
 * current company's CompetitionType whenever the binding updates. Whatever value is bound is
 * ignored, and both drawables are tinted with the theme's ButtonsColor.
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
    /// Shows the winner's trophy chosen by the company's competition type, in the buttons colour;
    /// the bound value is unused.
    /// </summary>
    public class WorldcupWinnerIconImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, object>
    {
        public WorldcupWinnerIconImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, object value)
        {
            // The same two competition types as the match icon select the q2 artwork; every other
            // type gets d2p_winner.
            if (EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == global::Eltaria.DataObject.Competition.CompetitionTypeSdo.Question3 ||
                EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == global::Eltaria.DataObject.Competition.CompetitionTypeSdo.Question5)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.q2_animation_13).Into(target);
            }
            else
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.d2p_winner).Into(target);
            }

            // The tint is applied on both paths, unlike the match icon binding; with no mode
            // given, ImageView uses SrcAtop.
            target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        }
    }
}
