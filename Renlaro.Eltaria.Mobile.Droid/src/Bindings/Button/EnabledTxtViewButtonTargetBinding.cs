/*
 * Binds a bool to a TextView's Enabled flag and dims the view to half opacity when it is disabled,
 * so it looks and acts like a disabled button.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Button
{
    public class EnabledTxtViewButtonTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.TextView, bool>
    {
        public EnabledTxtViewButtonTargetBinding(global::Android.Widget.TextView target) : base(target)
        {

        }

        protected override void SetValueImpl(global::Android.Widget.TextView target, bool value)
        {
            var nativeTxt = target.Handle;
            target.Enabled = value;
            // Alpha is set in both branches so that a view enabled again after being disabled
            // returns to full opacity.
            if (value)
            {
                target.Alpha = 1.0f;
            }
            else
            {
                target.Alpha = 0.5f;
            }
        }
    }
}
