/*
 * MvvmCross target binding that swaps a view's background drawable from a nullable flag: true
 * picks the drawable named shadow_gradient_up_and_top, false picks shadow_gradient.
 */
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Carousel
{
    public class CarouselShadowGradientViewTargetBinding : MvxAndroidTargetBinding<View, bool?>
    {
        public CarouselShadowGradientViewTargetBinding(View target) : base(target)
        {
        }

        protected override void SetValueImpl(View target, bool? value)
        {
            // A null flag or a missing view leaves the current background untouched.
            if (target != null && value != null)
            {
                target.SetBackgroundResource(((bool)value ? "shadow_gradient_up_and_top" : "shadow_gradient").ToDrawableResourceId());
            }
        }
    }
}
