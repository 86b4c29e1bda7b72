/*
 * Animates a view's rotation from a nullable boolean: true turns it to 180 degrees, false turns it
 * back to 0, and null does nothing.
 */
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
    public class Rotate180ViewTargetBinding : MvxAndroidTargetBinding<View, bool?>
    {
        public Rotate180ViewTargetBinding(View target)
            : base(target)
        {
        }

        protected override void SetValueImpl(View target, bool? value)
        {
            if (target is not null &&
                value != null)
            {
                // Rotation sets an absolute angle, so binding true twice leaves the view at 180
                // degrees rather than turning it further.
                if (value == true)
                {
                    target.Animate().Rotation(180).Start();
                }
                else
                {
                    target.Animate().Rotation(0).Start();
                }
            }
        }
    }
}
