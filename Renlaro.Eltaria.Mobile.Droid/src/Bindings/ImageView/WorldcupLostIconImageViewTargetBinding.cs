/*
 * Shows the lost-state animation in an ImageView, chosen by the current company's competition
 * type; the bound value is never read.
 */
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class WorldcupLostIconImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, object>
    {
        public WorldcupLostIconImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, object value)
        {
            // Question3 and Question5 load their own animation and return before any tint is
            // applied, so their view keeps whatever color filter it already had.
            if (EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == global::Eltaria.DataObject.Competition.CompetitionTypeSdo.Question3 ||
                EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == global::Eltaria.DataObject.Competition.CompetitionTypeSdo.Question5)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.q2_animation_10_45).Into(target);
                return;
            }
            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.d2p_animation).Into(target);


            // The red is read from resources once and stored in the shared ColorsCache under
            // "EltariaRed". Later calls from any code using that key read the cached Color
            // instead.
            if (!GlobalCache.ColorsCache.TryGet("EltariaRed", out Color color))
            {
                color = new Color(ContextCompat.GetColor(target.Context, Resource.Color.eltaria_red)); 
                GlobalCache.ColorsCache.Add("EltariaRed", color);
            }

            target.SetColorFilter(color, PorterDuff.Mode.SrcIn);
        }   
    }
}
