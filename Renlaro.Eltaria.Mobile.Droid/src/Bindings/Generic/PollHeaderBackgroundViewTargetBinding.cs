using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Paints the view with the poll's header background colour (PollInfos.TopHeaderColor), or the theme's default
    /// poll header background when the post sets none; a null post changes nothing.
    /// </summary>
    public class PollHeaderBackgroundViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, EltariaPostSdo>
    {
        public PollHeaderBackgroundViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, EltariaPostSdo value)
        {
            if (target != null && value != null)
            {
                var color = value.PollInfos?.TopHeaderColor;
                target.SetBackgroundColor((color.IsNullOrWhiteSpace() ? ThemeService.Instance.PollHeaderBackground : color).ToAndroidColor());
            }
        }
    }
}
