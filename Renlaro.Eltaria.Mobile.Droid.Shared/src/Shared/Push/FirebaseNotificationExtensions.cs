/*
 * Helpers shared by the builders and the sender: converting numeric push strings into enums with
 * fallbacks, applying default sound and vibration to a built notification, and loading a
 * pixel-scaled large icon through Glide, optionally on a colored circle. The builders call
 * GetLargeIcon, and MessageSenderService calls the enum conversions.
 */
using System.Resources;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Service.Notification;
using Android.Webkit;
using AndroidX.Core.App;
using AndroidX.Core.Graphics.Drawable;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Java.Util.Concurrent;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Notifications.ToastEngine.Core;
using Eltaria.Mobile.Common.Services;
using Android.Content;
using Android.Media;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Badge;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.Shared.NotificationBuilders;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration.Colors;
using Eltaria.Mobile.Common.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.EmbeddedResources;
using Xamarin.Essentials;
using System;
using Eltaria.Mobile.Client;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Models.Devices;
using Eltaria.DataObject.ApiClients;
using Eltaria.Mobile.Core;
using Newtonsoft.Json;

namespace Renlaro.Eltaria.Mobile.Droid.Shared.Push
{
    public static class FirebaseNotificationExtensions
    {

        public static Notification SetSounds(this Notification notification)
        {
            // Replaces the built notification's defaults with sound and vibration, on top of the
            // sound set in BaseNotificationBuilder.
            notification.Defaults = NotificationDefaults.Sound | NotificationDefaults.Vibrate;
            return notification;
        }

        public static HubMessageType ToHubMessageType(this string type)
        {
            try
            {
                int enumType = int.Parse(type.ToString());
                // Push fields arrive as numeric strings, so "2" maps to the member with value 2 if
                // one exists. An undefined number, a non-number or null falls back to Local.
                return Enum.IsDefined(typeof(HubMessageType), enumType) ? (HubMessageType)enumType : HubMessageType.Local;
            }
            catch (Exception ignore)
            {
                return HubMessageType.Local;
            }
        }

        public static NotificationChannelType ToNotificationChannelType(this string type)
        {
            try
            {
                int enumType = int.Parse(type.ToString());
                // Same parsing as ToHubMessageType, with Classic as the fallback.
                return Enum.IsDefined(typeof(NotificationChannelType), enumType) ? (NotificationChannelType)enumType : NotificationChannelType.Classic;
            }
            catch (Exception ignore)
            {
                return NotificationChannelType.Classic;
            }
        }

        public static Bitmap GetLargeIcon(this string imageUrl, Android.Content.Context context, string colorHeader = null)
        {
            try
            {
                // The icon is 64 dp converted to pixels; at density 2.0 that is 128 × 128 px.
                var iconSize = (int)System.Math.Round(64 * context.Resources.DisplayMetrics.Density);

                if (imageUrl.IsNullOrWhiteSpace())
                {
                    // Submit().Get() blocks the calling thread until Glide has decoded the bitmap.
                    // With no URL the bundled large icon is used, tinted only when a header color
                    // is given.
                    var iconBitmap = (Android.Graphics.Bitmap)Glide.With(context).AsBitmap().Load(Resource.Drawable.NotifIconLarge).Apply(
                        new RequestOptions().Override(iconSize, iconSize)).Submit().Get();

                    return colorHeader.IsNotNullOrWhiteSpace()
                        ? GetColorizedIcon(iconBitmap, Color.ParseColor(colorHeader))
                        : iconBitmap;
                }

                // Load secondary large icon
                var bitmap = (Bitmap)Glide.With(context).AsBitmap().Load(imageUrl).Apply(
                    new RequestOptions().Override(iconSize, iconSize).Error(Resource.Drawable.NotifIconLarge)).Submit().Get();

                // Error() makes Glide substitute the bundled icon if the URL fails. A header color
                // that Color.ParseColor rejects throws and ends in the catch below.
                return colorHeader.IsNotNullOrWhiteSpace() ? GetColorizedIcon(bitmap, Color.ParseColor(colorHeader)) : bitmap;

            }
            catch (System.Exception)
            {
                // Any failure, whether in loading or in parsing the color, falls back to decoding
                // the bundled large icon directly.
                return BitmapFactory.DecodeResource(context.Resources, Resource.Drawable.NotifIconLarge);
            }
        }

        /// <summary>
        /// Get a circle around the image based on the aggregation color
        /// </summary>
        private static Bitmap GetColorizedIcon(Bitmap bitmap, Color color)
        {
            var paint = new Paint();
            var p = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, bitmap.GetConfig());
            var bitmapRounded = new Canvas(p);
            paint.Color = color;

            // A filled circle of radius Width/2 is drawn at the centre and the source is drawn on
            // top, so the color shows only where the source is transparent. For a 128 px icon, the
            // circle sits at (64, 64) with radius 64.
            bitmapRounded.DrawCircle(bitmap.Width / 2, bitmap.Height / 2, bitmap.Width / 2, paint);
            bitmapRounded.DrawBitmap(bitmap, 0, 0, null);
            return p;
        }
    }
}
