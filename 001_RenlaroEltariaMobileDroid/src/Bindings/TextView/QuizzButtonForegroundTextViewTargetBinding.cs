using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Colours the quiz button's text with QuizzInfos.ButtonTextColor, or the theme's default quiz button
    /// text colour when the post sets none.
    /// </summary>
    public class QuizzButtonForegroundTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, EltariaPostSdo>
    {
        public QuizzButtonForegroundTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, EltariaPostSdo value)
        {
            if (target != null && value != null)
            {
                var color = value.QuizzInfos?.ButtonTextColor;
                target.SetTextColor((color.IsNullOrWhiteSpace() ? ThemeService.Instance.QuizzButtonForeground : color).ToAndroidColor());
            }
        }
    }
}
