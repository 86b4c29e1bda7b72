/*
 * Binds any value to a view and ignores it, because SetValueImpl returns at once and the view is
 * never changed.
 */
using Android.Views;

using MvvmCross.Converters;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
    public class DebugViewTargetBinding : MvxAndroidTargetBinding<View, object>
    {
        public DebugViewTargetBinding(View target)
            : base(target)
        {
        }

        protected override void SetValueImpl(View target, object value)
        {
            return;
        }
    }
}
