/*
 * Pushes a bool onto a Switch's checked state in one direction only, so the user's toggles never
 * reach the view model through this binding.
 */
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Switch
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class CheckedOneWaySwitchTargetBinding : MvxAndroidTargetBinding<Android.Widget.Switch, bool>
    {
        public CheckedOneWaySwitchTargetBinding(Android.Widget.Switch target)
            : base(target)
        {
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValueImpl(Android.Widget.Switch target, bool value)
        {
            System.IntPtr handleTarget = target.Handle;
            // When the value differs from the current state, setting Checked fires the switch's
            // own checked-change listeners, even though the change came from the view model.
            target.Checked = value;
        }
    }
}
