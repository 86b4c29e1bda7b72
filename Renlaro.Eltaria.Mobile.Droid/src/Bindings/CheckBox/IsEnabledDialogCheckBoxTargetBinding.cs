/*
 * Mirrors a bound boolean onto a dialog's AppCompat check box. True enables it and tints its
 * button with the theme's popup button colour. False disables it and tints it with the theme's
 * disabled button colour.
 */
using AndroidX.AppCompat.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.CheckBox
{
    public class IsEnabledDialogCheckBoxTargetBinding : MvxAndroidTargetBinding<AppCompatCheckBox, bool>
    {
        public IsEnabledDialogCheckBoxTargetBinding(AppCompatCheckBox target) : base(target)
        {
        }

        /// <summary>
        /// OneWay means the source pushes the enabled state to the check box and nothing is read
        /// back from it.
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
                target.ButtonTintList = Android.Content.Res.ColorStateList.ValueOf(ThemeService.Instance.PopupButtonColor.ToAndroidColor());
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
