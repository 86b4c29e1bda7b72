using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Gives the poll button a rounded background of the poll's button colour (PollInfos.ButtonColor),
    /// or the theme's default poll button colour when the post sets none.
    /// </summary>
    public class PollButtonBackgroundTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, EltariaPostSdo>
    {
        public PollButtonBackgroundTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, EltariaPostSdo value)
        {
            if (target != null && value != null)
            {
                var color = PostColor(value);
                target.Background = (color.IsNullOrWhiteSpace() ? DefaultColor : color).ToAndroidColor().GetRadiusCornerDrawable(30f);
            }
        }

        protected virtual string PostColor(EltariaPostSdo value) => value.PollInfos?.ButtonColor;

        protected virtual string DefaultColor => ThemeService.Instance.PollButtonBackground;
    }
}
