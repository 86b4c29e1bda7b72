using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Gives the quiz button a rounded background of the quiz's button colour (QuizzInfos.ButtonColor),
    /// or the theme's default quiz button colour when the post sets none.
    /// </summary>
    public class QuizzButtonBackgroundTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, EltariaPostSdo>
    {
        public QuizzButtonBackgroundTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, EltariaPostSdo value)
        {
            if (target != null && value != null)
            {
                var color = value.QuizzInfos?.ButtonColor;
                target.Background = (color.IsNullOrWhiteSpace() ? ThemeService.Instance.QuizzButtonBackground : color).ToAndroidColor().GetRadiusCornerDrawable(30f);
            }
        }
    }
}
