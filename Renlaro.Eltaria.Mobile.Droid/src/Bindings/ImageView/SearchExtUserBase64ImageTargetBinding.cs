/*
 * Decodes a Base64 string into a Bitmap and shows it circle-cropped through Glide, hiding the view
 * when decoding throws.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Resources;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class SearchExtUserBase64ImageTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, String>
    {
        public SearchExtUserBase64ImageTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, String stringValue)
        {
            // A null value returns without touching the view, so it keeps its previous image.
            if (stringValue == null) return;
            try
            {
                // Decode the Base64 string
                var base64encodedBytes = System.Convert.FromBase64String(stringValue);

                // Convert to Bitmap
                var imageBitmap = BitmapFactory.DecodeByteArray(base64encodedBytes, 0, base64encodedBytes.Length);

                Glide.With(target.Context)
                    .Load(imageBitmap)
                    .Apply(new RequestOptions().CircleCrop()
                    .Error(Resource.Drawable.build_ext_user_image_alert_invite_user)).Into(target);
            }
            catch (Exception)
            {
                // This catches exceptions such as the FormatException Convert.FromBase64String
                // throws for text that is not valid Base64, for example a length that is not a
                // multiple of four.
                target.Visibility = ViewStates.Gone;
            }
        }
    }
}
