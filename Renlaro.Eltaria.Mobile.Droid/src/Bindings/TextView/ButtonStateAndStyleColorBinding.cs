/*
 * Styles a Button as enabled or disabled from a bound bool, using the theme's button colour or its
 * disabled colour.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class ButtonStateAndStyleColorBinding : MvxAndroidTargetBinding<Android.Widget.Button, bool>
    {
        public ButtonStateAndStyleColorBinding(Android.Widget.Button control)
            : base(control)
        {
        }

        protected override void SetValueImpl(Android.Widget.Button control, bool value)
        {
            if (control != null)
            {
                if (value)
                {
                    // when enable True, some properties are overrode by MvxBind
                    ThemeHelper.FormatViewButton(control, ThemeService.Instance.ButtonsColor, null);
                    // Enabled is set beside the colour, so the single bound bool drives both how
                    // the button looks and whether it accepts taps.
                    control.Enabled = true;
                }
                else
                {
                    // when enable False, some properties are overrode by MvxBind
                    ThemeHelper.FormatViewButton(control, ThemeService.Instance.ButtonDisabledColor, null);
                    control.Enabled = false;
                }
            }
        }
    }
}
