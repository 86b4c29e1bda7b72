/*
 * Shows a media view model's image in an ImageView. Url holds either a decoded Bitmap, which is
 * set directly, or a URL string, which is loaded through Glide; any other type leaves the view
 * untouched.
 */
using Android.Widget;
using Android.Graphics;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Medias;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class EltariaMediaImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, EltariaMediaViewModel>
    {
        public EltariaMediaImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, EltariaMediaViewModel value)
        {
            if (target != null && value != null)
            {
                // A recycled bitmap cannot be drawn, so it is skipped and the view keeps whatever
                // it showed before.
                if (value.Url is Bitmap bitmap)
                {
                    if (!bitmap.IsRecycled)
                    {
                        // Clearing cancels any pending Glide request on the view, so an earlier
                        // URL load cannot finish later and replace this bitmap.
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
                        target.SetImageBitmap(bitmap);
                    }
                }
                else
                {
                    if (value.Url is string)
                    {
                        var url = (string)value.Url;
                        // The clear runs before the blank check, so a null or blank URL leaves the
                        // view empty rather than showing an older image.
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);

                        if (url.IsNotNullOrWhiteSpace())
                        {
                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(url).Into(target);
                        }
                    }
                }
            }
        }
    }
}
