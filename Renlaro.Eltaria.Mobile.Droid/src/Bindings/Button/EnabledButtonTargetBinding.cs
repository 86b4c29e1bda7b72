/*
 * Binds a boolean to a button's enabled state and dims the button when it is disabled, so one
 * view-model flag drives both whether it responds and how it looks.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Button
{
    public class EnabledButtonTargetBinding : MvxAndroidTargetBinding<Android.Widget.Button, bool>
    {
        public EnabledButtonTargetBinding(Android.Widget.Button target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.Button target, bool value)
        {
            var valueHandle = target.Handle;
            target.Enabled = value;

            // True gives full opacity (1.0). False halves it to 0.5, so a disabled button stays
            // visible but faded.
            if (value)
            {
                target.Alpha = 1.0f;
            } else
            {
                target.Alpha = 0.5f;
            }
        }
    }
}
