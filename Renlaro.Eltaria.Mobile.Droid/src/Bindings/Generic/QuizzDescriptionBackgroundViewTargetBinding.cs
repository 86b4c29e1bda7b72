using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Paints the view with the quiz's description background colour (QuizzInfos.BackgroundColor), or the theme's default
    /// quiz description background when the post sets none; a null post changes nothing.
    /// </summary>
    public class QuizzDescriptionBackgroundViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, EltariaPostSdo>
    {
        public QuizzDescriptionBackgroundViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, EltariaPostSdo value)
        {
            if (target != null && value != null)
            {
                var color = value.QuizzInfos?.BackgroundColor;
                target.SetBackgroundColor((color.IsNullOrWhiteSpace() ? ThemeService.Instance.QuizzDescriptionBackground : color).ToAndroidColor());
            }
        }
    }
}
