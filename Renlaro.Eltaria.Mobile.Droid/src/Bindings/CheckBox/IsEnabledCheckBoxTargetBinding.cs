/*
 * Mirrors a bound boolean onto an AppCompat check box by setting its Enabled state and its button
 * tint together. True uses the theme's views foreground colour and false the theme's disabled
 * button colour, so the colour always matches the state.
 */
using AndroidX.AppCompat.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.CheckBox
{
    public class IsEnabledCheckBoxTargetBinding : MvxAndroidTargetBinding<AppCompatCheckBox, bool>
    {
        public IsEnabledCheckBoxTargetBinding(AppCompatCheckBox target) : base(target)
        {
        }

        /// <summary>
        /// OneWay means the view model drives this state and nothing is read back from the check
        /// box.
        /// </summary>
        public override MvxBindingMode DefaultMode
        {
            get
            {
                return MvxBindingMode.OneWay;
            }
        }

        protected override void SetValueImpl(AppCompatCheckBox target, bool value)
        {
            if(value)
            {
                target.ButtonTintList = Android.Content.Res.ColorStateList.ValueOf(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                target.Enabled = true;
            }
            else
            {
                target.ButtonTintList = Android.Content.Res.ColorStateList.ValueOf(ThemeService.Instance.ButtonDisabledColor.ToAndroidColor());
                target.Enabled = false;
            }
        }
    }
}
