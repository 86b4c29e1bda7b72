/*
 * Expands or collapses a view from a boolean using the Expand and Collapse extensions.
 */
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
    public class LiveDescriptionVisibilityViewTargetBinding : MvxAndroidTargetBinding<View, bool>
    {
        public LiveDescriptionVisibilityViewTargetBinding(View target)
            : base(target)
        {
        }

        protected override void SetValueImpl(View target, bool value)
        {
            // Values that arrive before the view has been laid out are dropped. A value bound
            // before the first layout therefore never changes the view.
            if (target is not null && target.IsLaidOut)
            {
                if (value)
                {
                    target.Expand();
                }
                else
                {
                    target.Collapse();
                }
            }
        }
    }
}
