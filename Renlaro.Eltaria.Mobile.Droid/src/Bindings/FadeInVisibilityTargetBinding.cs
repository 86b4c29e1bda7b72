/*
 * Animates visibility changes: a Visible state fades the view in through the FadeIn extension, and
 * any other state fades it out.
 */
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
    public class FadeInVisibilityTargetBinding : MvxAndroidTargetBinding<View, ViewStates>
    {
        public FadeInVisibilityTargetBinding(View target)
            : base(target)
        {
        }

        protected override void SetValueImpl(View target, ViewStates value)
        {
            if (target is null)
            {
                return;
            }

            // Invisible and Gone are not told apart, and both go through FadeOut.
            if (value == ViewStates.Visible)
            {
                target.FadeIn();
            }
            else
            {
                target.FadeOut();
            }
        }
    }
}
