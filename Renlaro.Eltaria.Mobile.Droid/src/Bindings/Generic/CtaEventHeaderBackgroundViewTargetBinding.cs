using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Paints the event header with CtaInfos.HeaderBackgroundColor, or the theme's default when the post sets
    /// none; a null post changes nothing.
    /// </summary>
    public class CtaEventHeaderBackgroundViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, EltariaPostSdo>
    {
        public CtaEventHeaderBackgroundViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, EltariaPostSdo value)
        {
            if (target != null && value != null)
            {
                var color = value.CtaInfos?.HeaderBackgroundColor;
                target.SetBackgroundColor((color.IsNullOrWhiteSpace() ? ThemeService.Instance.CtaEventHeaderBackground : color).ToAndroidColor());
            }
        }
    }
}
