/*
 * Tints an edit text's background with a hex color string bound from the view model.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.EditText
{
    public class TintHexaEditTextTargetBinding : MvxAndroidTargetBinding<Android.Widget.EditText, string>
    {
        public TintHexaEditTextTargetBinding(Android.Widget.EditText target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.EditText target, string value)
        {
            // Null, empty or whitespace values leave the existing tint.
            if (target is not null && value.IsNotNullOrWhiteSpace())
            {
                var drawable = target.Background;

                // ParseColor accepts forms such as #RRGGBB or #AARRGGBB and throws on anything
                // else. The tint is applied to the existing background drawable, which is then
                // reassigned to the view.
                drawable.SetTint(Color.ParseColor(value));
                
                target.Background = drawable;
            }
        }
    }
}
