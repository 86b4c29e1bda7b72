using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Gives the event button a rounded background of CtaInfos.ButtonBackgroundColor, or the
    /// theme's default event button colour when the post sets none.
    /// </summary>
    public class CtaEventButtonBackgroundViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, EltariaPostSdo>
    {
        public CtaEventButtonBackgroundViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, EltariaPostSdo value)
        {
            if (target != null && value != null)
            {
                var color = value.CtaInfos?.ButtonBackgroundColor;
                target.Background = (color.IsNullOrWhiteSpace() ? ThemeService.Instance.CtaEventButtonBackground : color).ToAndroidColor().GetRadiusCornerDrawable(30f);
            }
        }
    }
}
