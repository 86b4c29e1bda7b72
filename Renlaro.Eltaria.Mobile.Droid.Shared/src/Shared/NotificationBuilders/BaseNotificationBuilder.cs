/*
 * Creates the NotificationCompat builder that both notification builders start from. Auto-cancel,
 * public visibility, the default notification sound and the small icon are fixed here, while the
 * channel, priority, style and large icon come from the caller. Callers finish the builder with
 * Build() and SetSounds().
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using AndroidX.Core.App;
using Renlaro.Eltaria.Mobile.Droid.Shared.Push;
using Eltaria.Mobile.Common.Configuration;
using NotificationCompat = AndroidX.Core.App.NotificationCompat;

namespace Renlaro.Eltaria.Mobile.Droid.Shared.NotificationBuilders
{
    public static class BaseNotificationBuilder
    {
        public static NotificationCompat.Builder GetBuilder(Context context, string title, string message,
            Color color,NotificationCompat.Style style, NotificationPriorityBuilder priorityBuilder, PendingIntent pendingIntent, 
            string toastImage,
            string colorHeader = null)
        {
            // The channel id and the priority come from the same NotificationPriorityBuilder, so a
            // muted message gets both the silent channel and low priority. The large icon is
            // loaded synchronously through GetLargeIcon, and colorHeader only tints the circle
            // behind it.
            return new NotificationCompat.Builder(context, priorityBuilder.GetChannelId())
                .SetContentTitle(title)
                .SetContentText(message)
                .SetColor((int) color)
                .SetStyle(style)
                .SetAutoCancel(true)
                .SetCategory("social")
                .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                .SetPriority((int) priorityBuilder.GetNotificationPriority())
                .SetVisibility((int) NotificationVisibility.Public)
                .SetSmallIcon(Resource.Drawable.NotifIcon)
                .SetLargeIcon(toastImage.GetLargeIcon(context, colorHeader))
                .SetContentIntent(pendingIntent)
                ;
        }
    }
}
