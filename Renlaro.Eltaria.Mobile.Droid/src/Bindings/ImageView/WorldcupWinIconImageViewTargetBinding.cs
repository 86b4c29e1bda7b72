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
    /// Shows the won icon chosen by the company's competition type: the lost icon's animation in
    /// green; the bound value is unused.
    /// </summary>
    public class WorldcupWinIconImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, object>
    {
        public WorldcupWinIconImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, object value)
        {
            if (EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == global::Eltaria.DataObject.Competition.CompetitionTypeSdo.Question3 ||
                EltariaApp.Instance.CurrentCompanyParameters.CompetitionType == global::Eltaria.DataObject.Competition.CompetitionTypeSdo.Question5)
            {
                // Like the lost icon, this animation keeps its own colours.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.q2_animation_10_45).Into(target);
                return;
            }

            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(Resource.Drawable.d2p_animation).Into(target);
            target.SetColorFilter(new Color(ContextCompat.GetColor(target.Context, Resource.Color.MyGreen)), PorterDuff.Mode.SrcIn);
        }
    }
}
