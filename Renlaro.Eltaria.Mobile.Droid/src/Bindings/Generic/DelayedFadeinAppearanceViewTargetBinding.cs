using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Makes the view appear with a 300 ms fade that starts after the bound delay in milliseconds;
    /// a negative delay changes nothing.
    /// </summary>
    public class DelayedFadeinAppearanceViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, int>
    {
        public DelayedFadeinAppearanceViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, int value)
        {
            if (target != null && value >= 0)
            {
                target.DelayedFadeIn(300, value);
            }
        }
    }
}
