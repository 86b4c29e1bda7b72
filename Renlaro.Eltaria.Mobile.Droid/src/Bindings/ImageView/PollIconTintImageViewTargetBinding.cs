/*
 * Applies only the poll tint to an icon, using TitleColor for quick polls and TopHeaderTextColor
 * otherwise, without touching the image.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    internal class PollIconTintImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, EltariaPostSdo>
    {
        public PollIconTintImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, EltariaPostSdo value)
        {
            // A null post keeps the current tint.
            if (value == null)
            {
                return;
            }

            var color = value.IsQuickPoll() ? value.PollInfos.TitleColor : value.PollInfos.TopHeaderTextColor;
            // The single-argument overload uses Android's default SrcAtop mode.
            target.SetColorFilter(color.ToAndroidColor());
        }
    }
}
