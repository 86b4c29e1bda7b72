/*
 * Shows a gallery item in an ImageView from whatever kind of object is bound. A Bitmap is set
 * directly, while an Android Uri or a URL string is loaded through Glide, center-inside, with a
 * white spinning progress indicator as placeholder. Any earlier Glide request on the view is
 * cleared first. Any exception thrown during the update is caught and dropped.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class GalleryUrlImageViewTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.ImageView, Object>
    {
        public GalleryUrlImageViewTargetBinding(global::Android.Widget.ImageView target) : base(target)
        {
        }

        /// <summary>
        /// The value is typed as object, so the branch is picked by its runtime type. A null, or a
        /// value of any other type, leaves the view empty after the Clear.
        /// </summary>
        protected override void SetValueImpl(global::Android.Widget.ImageView target, Object value)
        {
            try
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
                if (value != null)
                {
                    if (value is Bitmap)
                    {
                        var bitmap = value as Bitmap;
                        // A recycled bitmap is skipped, because its pixel memory has been released
                        // and Android cannot draw it.
                        if (bitmap.IsRecycled == false)
                        {
                            target.SetImageBitmap(bitmap);
                        }
                    }
                    else if (value is Android.Net.Uri)
                    {
                        var uri = value as Android.Net.Uri;

                        // The spinner has a stroke of 5 and a radius of 30, and it animates only
                        // once Start is called.
                        var circularProgressDrawable = new CircularProgressDrawable(target.Context)
                        {
                            StrokeWidth = 5f,
                            CenterRadius = 30f
                        };

                        // SrcIn paints the spinner's stroke white whatever its default colours
                        // are.
                        circularProgressDrawable.SetColorFilter(new PorterDuffColorFilter(Color.White, PorterDuff.Mode.SrcIn));

                        circularProgressDrawable.Start();
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                .Load(uri)
                                .Placeholder(circularProgressDrawable)
                                .Apply(
                                    new RequestOptions()
                                        .CenterInside())
                                .Into(target);
                    }
                    else if (value is string)
                    {
                        var url = value as string;

                        var circularProgressDrawable = new CircularProgressDrawable(target.Context)
                        {
                            StrokeWidth = 5f,
                            CenterRadius = 30f
                        };

                        circularProgressDrawable.SetColorFilter(new PorterDuffColorFilter(Color.White, PorterDuff.Mode.SrcIn));

                        circularProgressDrawable.Start();

                        // A blank string loads nothing. For a non-blank URL, a failed load shows
                        // icon_profile_pic in place of the image.
                        if (url.IsNotNullOrWhiteSpace())
                        {
                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                .Load(url)
                                .Placeholder(circularProgressDrawable)
                                .Apply(
                                    new RequestOptions()
                                        .CenterInside()
                                        .Error(Resource.Drawable.icon_profile_pic))
                                .Into(target);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
