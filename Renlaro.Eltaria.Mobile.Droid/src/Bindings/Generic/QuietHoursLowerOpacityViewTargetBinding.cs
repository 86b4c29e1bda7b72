using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Dims a quiet hours row to half opacity while true, fully opaque otherwise.
    /// </summary>
    public class QuietHoursLowerOpacityViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, bool>
    {
        public QuietHoursLowerOpacityViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, bool value)
        {
            if (target != null)
            {
                target.Alpha = value ? 0.5f : 1f;
            }
        }
    }
}
