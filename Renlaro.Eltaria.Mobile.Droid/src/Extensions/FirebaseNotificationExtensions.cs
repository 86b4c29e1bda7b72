/*
 * Turns raw Firebase message strings and image URLs into the pieces a notification needs. Two
 * parsers map a numeric string onto an enum and fall back to Classic on anything unparsable or
 * undefined, so a malformed push still gets a type. GetLargeIcon loads a square avatar bitmap
 * through Glide, waiting for the result. It can paint a colored disc behind the image through
 * GetColorizedIcon, and it falls back to the bundled avatar on any failure. Each builder calls
 * SetSounds last on its built notification to set the default sound and vibration.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Service.Notification;
using Bumptech.Glide.Request;
using Firebase.Messaging;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Notifications.ToastEngine.Core;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Android.Media;
using AndroidX.Core.App;
using Java.Interop;
using Newtonsoft.Json;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class FirebaseNotificationExtensions
    {

        /// <summary>
        /// Assigning Defaults replaces any flags already set instead of adding to them; the same
        /// instance is returned so the call can end a builder chain.
        /// </summary>
        public static Notification SetSounds(this Notification notification)
        {
            // Ovveride vibration
            // Notification DOC : https://developer.android.com/reference/android/app/Notification#defaults
            notification.Defaults = NotificationDefaults.Vibrate | NotificationDefaults.Sound;

            return notification;
        }

        // notification type string to HubMessageType
        public static HubMessageType ToHubMessageType(this string type)
        {
            // Example: "3" becomes that enum value only if HubMessageType defines 3. An undefined
            // number, text such as "abc", or a null string (whose ToString call throws) all end as
            // Classic.
            try
            {
                var messageTypeToInt = int.Parse(type.ToString());
                if (Enum.IsDefined(typeof(HubMessageType), messageTypeToInt))
                {
                    return (HubMessageType)messageTypeToInt;
                }
                return HubMessageType.Classic;
            }
            catch (Exception)
            {
                return HubMessageType.Classic;
            }
        }

        // notification type string to NotificationChannelType
        public static NotificationChannelType ToNotificationChannelType(this string type)
        {
            // Same rule as ToHubMessageType: an undefined number or any parse failure, including
            // null input, yields NotificationChannelType.Classic.
            try
            {
                var notificationChannelTypeToInt = int.Parse(type.ToString());
                if (Enum.IsDefined(typeof(NotificationChannelType), notificationChannelTypeToInt))
                {
                    return (NotificationChannelType)notificationChannelTypeToInt;
                }
                return NotificationChannelType.Classic;
            }
            catch (Exception)
            {
                return NotificationChannelType.Classic;
            }
        }



        public static Bitmap GetLargeIcon(this string imageUrl, Context context, string colorHeader = null)
        {
            try
            {
                // 64 density-independent pixels converted to pixels and rounded, for example 128
                // at density 2.0 and 168 at density 2.625; both Glide requests are resized to this
                // square.
                var iconLargeSize = (int)Math.Round(64 * context.Resources.DisplayMetrics.Density);

                if (imageUrl.IsNullOrWhiteSpace())
                {
                    // Submit().Get() blocks the calling thread until Glide delivers the bitmap, so
                    // the notification is not built until the icon is ready.
                    var defaultIcon = (Bitmap)Renlaro.Eltaria.Mobile.Droid.Helpers.GlideHelper.WithCurrentFragmentOrDefaultContext(AndroidService.Instance.Context)
                                                        .AsBitmap()
                                                        .Load(Resource.Drawable.icon_avatar)
                                                        .Apply(new RequestOptions().Override(iconLargeSize, iconLargeSize))
                                                        .Submit().Get();

                    // Color.ParseColor throws on an unrecognized color string; the catch below
                    // then returns the plain avatar without coloring.
                    var coloredDefaultIcon = colorHeader.IsNotNullOrWhiteSpace() ? defaultIcon.GetColorizedIcon(Color.ParseColor(colorHeader)) : defaultIcon;

                    return coloredDefaultIcon;
                }

                // If the URL fails to load, Glide substitutes the avatar drawable through Error,
                // so a bitmap of the requested size still comes back.
                var iconFromUrl = (Bitmap)Renlaro.Eltaria.Mobile.Droid.Helpers.GlideHelper.WithCurrentFragmentOrDefaultContext(AndroidService.Instance.Context)
                                     .AsBitmap()
                                     .Load(imageUrl)
                                     .Apply(new RequestOptions().Override(iconLargeSize, iconLargeSize).Error(Resource.Drawable.icon_avatar))
                                     .Submit().Get();

                var coloredIcon = colorHeader.IsNotNullOrWhiteSpace() ? iconFromUrl.GetColorizedIcon(Color.ParseColor(colorHeader)) : iconFromUrl;

                return coloredIcon;
            }
            catch (Exception)
            {
                // Last resort for any exception: the avatar decoded at its resource size, neither
                // resized nor colorized.
                return BitmapFactory.DecodeResource(context.Resources, Resource.Drawable.icon_avatar);
            }
        }

        /// <summary>
        /// Draws onto a new bitmap of the same size and config: first a disc of the given color,
        /// then the original bitmap over it, so transparent pixels of the original show the disc.
        /// For a 168x168 icon the disc is centered at (84, 84) with radius 84; integer division
        /// rounds odd widths down. The source bitmap is left unchanged.
        /// </summary>
        private static Bitmap GetColorizedIcon(this Bitmap bitmap, Color color)
        {
            Paint paint = new Paint();

            Bitmap bitmapResult = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, bitmap.GetConfig()); ;
            Canvas mCanvas = new Canvas(bitmapResult);
            paint.Color = color;
            mCanvas.DrawCircle(bitmap.Width / 2, bitmap.Height / 2, bitmap.Width / 2, paint);
            mCanvas.DrawBitmap(bitmap, 0, 0, null);

            return bitmapResult;
        }
    }
}
