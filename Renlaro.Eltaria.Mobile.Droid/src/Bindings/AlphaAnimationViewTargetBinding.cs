/*
 * Binds a nullable bool to a pulsing fade on a view. True starts an endless linear animation from
 * full opacity down to 0.3 over one second, false or null stops it and restores full opacity, and
 * a null view is left alone.
 */
using Android.Views;
using Android.Views.Animations;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
    public class AlphaAnimationViewTargetBinding : MvxAndroidTargetBinding<View, bool?>
    {
        public AlphaAnimationViewTargetBinding(View target)
            : base(target)
        {
        }

        protected override void SetValueImpl(View target, bool? value)
        {
            if (target != null)
            {
                if (value.HasValue)
                {
                    if (value.Value)
                    {
                        var anim = new AlphaAnimation(1.0f, 0.3f);
                        anim.Duration = 1000;
                        anim.Interpolator = new LinearInterpolator();
                        // Infinite repeat with Reverse mode makes every other pass run from 0.3
                        // back to 1.0, so the view keeps breathing until the animation is cleared.
                        anim.RepeatCount = Animation.Infinite;
                        anim.RepeatMode = RepeatMode.Reverse;
                        target.StartAnimation(anim);
                    }
                    else
                    {
                        target.ClearAnimation();
                        // Alpha is set back to 1 as well as clearing the animation, so the view
                        // always ends fully opaque.
                        target.Alpha = 1;
                    }
                }
                else
                {
                    target.ClearAnimation();
                    target.Alpha = 1;
                }
            }
        }
    }
}
