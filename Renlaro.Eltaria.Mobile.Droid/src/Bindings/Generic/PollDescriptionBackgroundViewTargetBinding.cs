using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Paints the view with the poll's description background colour (PollInfos.BackgroundColor), or the theme's default
    /// poll description background when the post sets none; a null post changes nothing.
    /// </summary>
    public class PollDescriptionBackgroundViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, EltariaPostSdo>
    {
        public PollDescriptionBackgroundViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, EltariaPostSdo value)
        {
            if (target != null && value != null)
            {
                var color = value.PollInfos?.BackgroundColor;
                target.SetBackgroundColor((color.IsNullOrWhiteSpace() ? ThemeService.Instance.PollDescriptionBackground : color).ToAndroidColor());
            }
        }
    }
}
