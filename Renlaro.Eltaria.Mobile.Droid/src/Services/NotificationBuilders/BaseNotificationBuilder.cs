/*
 * Holds the settings every notification shares, whichever builder calls it. The channel and
 * priority come from the given NotificationPriorityBuilder, the small icon is fixed, and the large
 * icon is loaded from toastImage through GetLargeIcon, tinted when colorHeader is set. Callers
 * supply the text, accent color, style and tap intent, then call Build on the result.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using AndroidX.Core.App;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Firebase.Messaging;
using Android.Service.Notification;
using Android.Views;
using AndroidX.Core.Graphics.Drawable;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Services.NotificationBuilders
{
    internal static class BaseNotificationBuilder
    {
        /// <summary>
        /// Auto-cancel removes the notification once tapped, and public visibility shows its full
        /// content on the lock screen. The large icon load blocks this call until Glide returns.
        /// </summary>
        internal static NotificationCompat.Builder GetBuilder(Context context,
            string title,
            string message,
            Color color,
            NotificationCompat.Style style,
            NotificationPriorityBuilder priorityBuilder,
            PendingIntent pendingIntent,
            string toastImage,
            string colorHeader = null)
        {
            // Build notification
            return new NotificationCompat.Builder(context, priorityBuilder.GetChannelId())
                 .SetContentTitle(title)
                 .SetContentText(message)
                 .SetColor((int)color)
                 .SetStyle(style)
                 .SetAutoCancel(true)
                 .SetCategory(Notification.CategorySocial)
                 .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                 .SetPriority((int)priorityBuilder.GetNotificationPriority())
                 .SetVisibility((int)NotificationVisibility.Public)
                 .SetSmallIcon(Resource.Drawable.small_icon_grey_generic)
                 .SetLargeIcon(toastImage.GetLargeIcon(context, colorHeader))
                 .SetContentIntent(pendingIntent);
        }


    }


}
