/*
 * Maps a nullable flag onto one of two detail icon drawables for an ImageView through an MvvmCross
 * target binding, so a bound view model value picks the icon's shade.
 */
using Android.Content;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class SharePostDetailImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, bool?>
    {
        public SharePostDetailImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        /// <summary>
        /// True picks the black detail icon, false the white one; null leaves the icon unchanged.
        /// </summary>
        protected override void SetValueImpl(Android.Widget.ImageView target, bool? value)
        {
            // A missing view is skipped along with a null flag, so the icon set earlier stays in
            // place.
            if (target == null || value == null)
            {
                return;
            }

            if (value.Value)
            {
                target.SetImageResource(Resource.Drawable.message_detail_black_icon);
            }
            else
            {
                target.SetImageResource(Resource.Drawable.message_detail_white_icon);
            }
        }
    }
}
