/*
 * Tints a quiz icon with the quiz top header text color without loading any image.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    internal class QuizzIconTintImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, EltariaPostSdo>
    {
        public QuizzIconTintImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, EltariaPostSdo value)
        {
            // A null post leaves the existing tint unchanged.
            if (value == null)
            {
                return;
            }

            var color = value.QuizzInfos.TopHeaderTextColor;
            // The single-argument overload applies the color with SrcAtop.
            target.SetColorFilter(color.ToAndroidColor());
        }
    }
}
