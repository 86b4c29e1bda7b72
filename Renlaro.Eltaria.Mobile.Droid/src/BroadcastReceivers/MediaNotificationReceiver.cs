/*
 * Builds the media playback notification for BackgroundAudioService and turns taps on its buttons
 * back into playback commands. The constructor wraps four broadcast PendingIntents in notification
 * actions and registers this receiver on the service for the same four action strings. A tapped
 * button therefore broadcasts back here, and OnReceive forwards it to the service's
 * ActionCallback. UpdateNotification rebuilds the notification from the current metadata and
 * playback state and keeps the service in the foreground with it. RemoveNotification leaves the
 * foreground state.
 */
using Android.App;
using Android.App.Job;
using Android.Content;
using Android.OS;
using Android.Media.Session;
using Android.Media;
using System;
using System.Linq;
using Android.Content.PM;

using Renlaro.Eltaria.Mobile.Droid.Services;
using BackgroundAudioService = Renlaro.Eltaria.Mobile.Droid.Services.BackgroundAudioService;
using Android.Graphics;

namespace Renlaro.Eltaria.Mobile.Droid.BroadcastReceivers {
    /// <summary>
    /// A Media broadcast receiver class.
    /// 
    /// It will broadcast receive actions from click events from Android notifications and
    /// translate them into Android.Media.Browse.MediaBrowserService actions
    /// </summary>
    public class MediaNotificationReceiver : BroadcastReceiver {
        private BackgroundAudioService _service;
        private const int NotificationId = 1;
        private const int RequestCode = 10;
        private const string ActionPlay = "mediaplayer.play";
        private const string ActionPause = "mediaplayer.pause";
        private const string ActionNext = "mediaplayer.next";
        private const string ActionPrev = "mediaplayer.prev";

        private Notification.Action _playAction;
        private Notification.Action _pauseAction;
        private Notification.Action _nextAction;
        private Notification.Action _prevAction;

        private const string ChannelName = "podcast_eltaria";
        private const string ChannelDesc = "Eltaria Audio";

        public MediaNotificationReceiver(BackgroundAudioService service)
        {
            _service = service;
            var packageName = _service.PackageName;

            // All four PendingIntents share RequestCode 10 but stay separate because their Intents
            // differ by action. CancelCurrent only replaces an earlier intent with the same
            // action, and SetPackage keeps delivery inside this app.
            var pendingIntent =
                PendingIntent.GetBroadcast(_service, RequestCode,
                new Intent(ActionPlay).SetPackage(packageName),
                PendingIntentFlags.CancelCurrent);

            var pausePendingIntent =
            PendingIntent.GetBroadcast(_service, RequestCode,
                new Intent(ActionPause).SetPackage(packageName), PendingIntentFlags.CancelCurrent);
            
            var nextPendingIntent =
            PendingIntent.GetBroadcast(_service, RequestCode,
                new Intent(ActionNext).SetPackage(packageName), PendingIntentFlags.CancelCurrent);

            var prevPendingIntent =
            PendingIntent.GetBroadcast(_service, RequestCode,
                new Intent(ActionPrev).SetPackage(packageName), PendingIntentFlags.CancelCurrent);
            
            _playAction = new Notification.Action(Android.Resource.Drawable.IcMediaPlay, "Play", pendingIntent);
            _pauseAction = new Notification.Action(Android.Resource.Drawable.IcMediaPause, "Pause", pausePendingIntent);
            _nextAction = new Notification.Action(Android.Resource.Drawable.IcMediaNext, "Next", nextPendingIntent);
            _prevAction = new Notification.Action(Android.Resource.Drawable.IcMediaPrevious, "Previous", prevPendingIntent);


            // The filter matches only the four action strings used in the PendingIntents above, so
            // only these buttons' broadcasts reach OnReceive.
            var filter = new IntentFilter();
            filter.AddAction(ActionPlay);
            filter.AddAction(ActionPause);
            filter.AddAction(ActionNext);
            filter.AddAction(ActionPrev);

            _service.RegisterReceiver(this, filter);
        }

        public override void OnReceive(Context context, Intent intent) {
            string action = intent.Action;
            // Any other action falls through the switch and is ignored.
            switch (action) {
                case ActionPause:
                    _service.ActionCallback.OnPause();
                    break;
                case ActionPlay:
                    _service.ActionCallback.OnPlay();
                    break;
                case ActionNext:
                    _service.ActionCallback.OnSkipToNext();
                    break;
                case ActionPrev:
                    _service.ActionCallback.OnSkipToPrevious();
                    break;
            }
        }

        public void UpdateNotification(MediaMetadata metadata, PlaybackState state, MediaSession.Token token) {
            // If metadata is null, the null-conditional chain leaves the title, text and large
            // icon null rather than throwing.
            MediaDescription mediaDescription = metadata?.Description;

            var notificationManager = (NotificationManager)_service.GetSystemService(Java.Lang.Class.FromType(typeof(NotificationManager)));
            Notification.Builder builder;
            // From Android 8.0 (API 26) a notification must name a channel. Creating a channel
            // whose id already exists does not add a second one. Low importance keeps it silent.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O) {
                var chan = new NotificationChannel(ChannelName, ChannelName, NotificationImportance.Low);
                chan.Description = ChannelDesc;
                chan.EnableVibration(false);
                chan.EnableLights(false);
                chan.LockscreenVisibility = NotificationVisibility.Public;
                notificationManager.CreateNotificationChannel(chan);

                builder = new Notification.Builder(_service.ApplicationContext, ChannelName);
            }
            else {
                builder = new Notification.Builder(_service);
            }

            builder
                .SetStyle(new Android.App.Notification.MediaStyle().SetMediaSession(token)
                    .SetShowActionsInCompactView(0, 1, 2))

                .SetSmallIcon(Resource.Drawable.ic_notif)
                .SetVisibility(NotificationVisibility.Public)
                .SetContentIntent(_service._mediaSession.Controller.SessionActivity)
                .SetContentTitle(mediaDescription?.Title)
                .SetOngoing(true)
                .SetShowWhen(true)
                .SetContentText(mediaDescription?.Subtitle)
                .SetLargeIcon(mediaDescription?.IconBitmap);

            builder.AddAction(_prevAction);
            // The middle button mirrors the state. While playing it shows Pause, and otherwise
            // Play, so a tap always asks for the opposite of the current state.
            builder.AddAction(state.State == PlaybackStateCode.Playing ? _pauseAction : _playAction);
            builder.AddAction(_nextAction);

            // Reusing the same NotificationId on every update replaces the shown notification
            // instead of stacking new ones.
            _service.StartForeground(NotificationId, builder.Build());
        }

        public void RemoveNotification() {
            // Passing true also removes the notification that StartForeground posted.
            _service.StopForeground(true);
        }
    }
}
