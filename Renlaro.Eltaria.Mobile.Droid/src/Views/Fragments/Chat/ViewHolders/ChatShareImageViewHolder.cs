/*
 * Shows an uploaded image in a share list row. It first sizes the ImageView's height, then loads
 * the picture. With known width and height, ImageHelper computes the height from the aspect ratio
 * against the screen width, with a cap passed in. Without them, it uses an HD-ratio height from
 * the screen width. The image can be a Bitmap, which is set directly, or a URI string, which Glide
 * loads with a centre crop.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders
{
    public class ChatShareImageViewHolder : RecyclerView.ViewHolder, IOnViewHolderRecycled
    {
        public ChatShareImageViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ChatShareImageViewHolder(View itemView) : base(itemView)
        {
            Image = itemView.FindViewById<ImageView>(Resource.Id.Image);
        }

        public void Bind(UploadImageViewModel image)
        {
            // A missing description, attribute set or dimension becomes 0, which selects the
            // HD-ratio fallback below.
            var width = image.MediaDescription?.Attributes?.Width ?? 0;
            var height = image.MediaDescription?.Attributes?.Height ?? 0;
            if (width != 0 && height != 0)
            {
                var heightValue = new TypedValue();
                // Starts as the full screen height in pixels.
                int? maxUsableHeight = Image.Context.Resources.DisplayMetrics.HeightPixels;
                if (Image.Context.Theme.ResolveAttribute(Android.Resource.Attribute.ActionBarSize, heightValue, true))
                {
                    var actionBarHeight = TypedValue.ComplexToDimensionPixelSize(heightValue.Data, Image.Context.Resources.DisplayMetrics);
                    // The cap keeps 200dp free besides the action bar. Example: screen 2000px,
                    // density 2, action bar 112px gives 2000 - 112 - 400 = 1488px.
                    var minHeight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 200, Image.Context.Resources.DisplayMetrics);
                    maxUsableHeight = maxUsableHeight - actionBarHeight - minHeight;
                }
                else
                {
                    // When the action bar size can't be resolved, no cap is passed.
                    maxUsableHeight = null;
                }

                Image.LayoutParameters.Height = ImageHelper.GetAspectRatioHeight(Image.Context.Resources.DisplayMetrics.WidthPixels, width, height, Image.Context.Resources.DisplayMetrics.Density, maxUsableHeight);
            }
            else
            {
                Image.LayoutParameters.Height = ImageHelper.GetHdRatioHeight(Image.Context.Resources.DisplayMetrics.WidthPixels);
            }

            if (image.Image is Bitmap bitmap)
            {
                // A recycled bitmap is skipped, leaving whatever the view showed before.
                if (!bitmap.IsRecycled)
                {
                    Image.SetImageBitmap(bitmap);
                }
            }
            else if (image.Image is string uri)
            {
                // Clearing first cancels any earlier Glide request on this reused view. A blank
                // URI then leaves the view cleared rather than showing a previous row's image.
                GlideHelper.WithCurrentFragmentOrDefaultContext(Image.Context).Clear(Image);
                if (uri.IsNotNullOrWhiteSpace())
                {
                    GlideHelper.WithCurrentFragmentOrDefaultContext(Image.Context).Load(uri)
                          .Apply(new RequestOptions()
                              .CenterCrop())
                          .Into(Image);
                }
            }
        }

        public void OnRecycled() { }

        public ImageView Image { get; set; }
    }
}
