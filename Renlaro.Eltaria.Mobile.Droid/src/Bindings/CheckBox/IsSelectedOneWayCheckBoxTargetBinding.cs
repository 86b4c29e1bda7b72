/*
 * Pushes a bound boolean into an AppCompat check box's Checked state one way only, so the user's
 * taps on the box are never written back to the source through this binding.
 */
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.CheckBox
{
    public class IsSelectedOneWayCheckBoxTargetBinding : MvxAndroidTargetBinding<AppCompatCheckBox, bool>
    {
        public IsSelectedOneWayCheckBoxTargetBinding(AppCompatCheckBox target) : base(target)
        {
        }

        public override MvxBindingMode DefaultMode
        {
            get
            {
                return MvxBindingMode.OneWay;
            }
        }

        protected override void SetValueImpl(AppCompatCheckBox target, bool value)
        {
            target.Checked = value;
        }
    }
}
