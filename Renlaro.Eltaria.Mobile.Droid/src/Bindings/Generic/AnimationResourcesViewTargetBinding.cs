using Android.Views.Animations;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Plays the animation resource given by name on the view; a blank or unknown name stops the
    /// view's animation instead.
    /// </summary>
    public class AnimationResourcesViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, string>
    {
        public AnimationResourcesViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, string value)
        {
            if (target == null)
            {
                return;
            }

            // An unknown name gives int.MaxValue (see ToAnimationResourceId).
            var animationId = value.IsNotNullOrWhiteSpace() ? value.ToAnimationResourceId() : int.MaxValue;

            if (animationId == int.MaxValue)
            {
                target.ClearAnimation();
                return;
            }

            target.StartAnimation(AnimationUtils.LoadAnimation(target.Context, animationId));
        }
    }
}
