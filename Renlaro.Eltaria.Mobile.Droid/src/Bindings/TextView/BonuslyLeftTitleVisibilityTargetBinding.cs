/*
 * Shows a TextView only when a bound count is above 1.
 */
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class BonuslyLeftTitleVisibilityTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, int>
    {
        public BonuslyLeftTitleVisibilityTargetBinding(Android.Widget.TextView target) : base(target) { }

        protected override void SetValueImpl(Android.Widget.TextView target, int value)
        {
            if (target != null)
            {
                // For example, 2 shows the title, while 1, 0 or a negative count collapses it with
                // Gone, so it takes no layout space.
                if (value > 1)
                {
                    target.Visibility = ViewStates.Visible;
                }
                else
                {
                    target.Visibility = ViewStates.Gone;
                }
            }
        }
    }
}
