/*
 * Applies a gray border drawable to a view when the bound value is true.
 */
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
    public class EnableGrayBorderViewTargetBinding : MvxAndroidTargetBinding<View, bool?>
    {
        public EnableGrayBorderViewTargetBinding(View target)
            : base(target)
        {
        }

        protected override void SetValueImpl(View target, bool? value)
        {
            if (target is not null && value is bool boolValue)
            {
                // Only true has an effect. False or null never removes a border that was set
                // earlier.
                if (boolValue)
                {
                    target.SetBackgroundResource("gray_border".ToDrawableResourceId());
                }
            }
        }
    }
}
