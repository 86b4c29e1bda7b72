using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Media.Session;
using Android.OS;
using Android.Runtime;
using Android.Media.Browse;
using Android.Service.Media;
using Renlaro.Eltaria.Mobile.Droid.BroadcastReceivers;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Audio;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;

namespace Renlaro.Eltaria.Mobile.Droid.Services
{
    /// <summary>
    /// Keeps the global audio player going with the app in the background. The root activity's
    /// media browser connects to it and drives the player through its media session; the
    /// notification it shows while a track is loaded carries the play, pause, next and previous
    /// buttons (MediaNotificationReceiver).
    /// </summary>
    [Service]
    [IntentFilter(new[] { "android.media.browse.MediaBrowserService" })]
    public class BackgroundAudioService : MediaBrowserService, MediaPlayer.IOnCompletionListener
    {
        const string RootId = "eltaria_audio_root";

        internal MediaSession _mediaSession;
        MediaNotificationReceiver _notificationReceiver;

        /// <summary>
        /// What the session's transport controls and the notification's buttons call.
        /// </summary>
        public MediaSessionCallback ActionCallback { get; private set; }

        GlobalPlayerClient GlobalPlayer => (GlobalPlayerClient)XService.Instance.GlobalPlayerClient;

        public override void OnCreate()
        {
            base.OnCreate();

            _mediaSession = new MediaSession(this, nameof(BackgroundAudioService));
            _mediaSession.SetFlags(MediaSessionFlags.HandlesMediaButtons | MediaSessionFlags.HandlesTransportControls);
            ActionCallback = new MediaSessionCallback(this);
            _mediaSession.SetCallback(ActionCallback);
            // A tap on the notification brings the app back to its root screen.
            var rootIntent = new Intent(this, typeof(RootActivity));
            rootIntent.AddFlags(ActivityFlags.ReorderToFront);
            _mediaSession.SetSessionActivity(PendingIntent.GetActivity(this, 0, rootIntent, PendingIntentFlags.UpdateCurrent));
            SessionToken = _mediaSession.SessionToken;

            _notificationReceiver = new MediaNotificationReceiver(this);
            GlobalPlayer.SetOnCompletionListener(this);
        }

        public override BrowserRoot OnGetRoot(string clientPackageName, int clientUid, Bundle rootHints)
        {
            return new BrowserRoot(RootId, null);
        }

        /// <summary>
        /// The player plays what the app hands it; there is nothing to browse.
        /// </summary>
        public override void OnLoadChildren(string parentId, Result result)
        {
            result.SendResult(new JavaList<MediaBrowser.MediaItem>());
        }

        public void OnCompletion(MediaPlayer mp)
        {
            ActionCallback.OnStop();
        }

        public override void OnDestroy()
        {
            GlobalPlayer.RemoveOnCompletionListener();
            _notificationReceiver?.RemoveNotification();
            if (_notificationReceiver != null)
                UnregisterReceiver(_notificationReceiver);
            _mediaSession?.Release();
            base.OnDestroy();
        }

        void SetState(PlaybackStateCode state)
        {
            var playbackState = new PlaybackState.Builder()
                .SetActions(PlaybackState.ActionPlay | PlaybackState.ActionPause | PlaybackState.ActionPlayPause | PlaybackState.ActionStop
                            | PlaybackState.ActionSkipToNext | PlaybackState.ActionSkipToPrevious | PlaybackState.ActionSeekTo)
                .SetState(state, GlobalPlayer.GetCurrentGlobalPlayerItem().CurrentDuration.Ticks / TimeSpan.TicksPerMillisecond, 1f)
                .Build();
            _mediaSession.SetPlaybackState(playbackState);
        }

        async Task UpdateNotification(PlaybackStateCode state)
        {
            SetState(state);
            // The track's image is loaded off the calling thread (GetMediaMetadata blocks).
            var metadata = await Task.Run(() => GlobalPlayer.GetMediaMetadata());
            _mediaSession.SetMetadata(metadata);
            _notificationReceiver.UpdateNotification(metadata, _mediaSession.Controller.PlaybackState, _mediaSession.SessionToken);
        }

        public class MediaSessionCallback : MediaSession.Callback
        {
            readonly BackgroundAudioService _service;

            public MediaSessionCallback(BackgroundAudioService service)
            {
                _service = service;
            }

            public override async void OnPlay()
            {
                try
                {
                    _service._mediaSession.Active = true;
                    _service.GlobalPlayer.Play();
                    await _service.UpdateNotification(PlaybackStateCode.Playing);
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }
            }

            public override async void OnPause()
            {
                try
                {
                    _service.GlobalPlayer.Pause();
                    await _service.UpdateNotification(PlaybackStateCode.Paused);
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }
            }

            /// <summary>
            /// The player itself is stopped by whoever asked (ClearPlayer, or the end of the
            /// track): the session only ends and the notification goes.
            /// </summary>
            public override void OnStop()
            {
                _service.SetState(PlaybackStateCode.Stopped);
                _service._mediaSession.Active = false;
                _service._notificationReceiver?.RemoveNotification();
            }

            /// <summary>
            /// Next and previous move within the track, as the player's forward and backward
            /// buttons do.
            /// </summary>
            public override void OnSkipToNext()
            {
                _service.GlobalPlayer.ForwardPlayer(SkipSeconds);
            }

            public override void OnSkipToPrevious()
            {
                _service.GlobalPlayer.BackwardPlayer(SkipSeconds);
            }

            public override void OnSeekTo(long pos)
            {
                _service.GlobalPlayer.SetProgress(pos / 1000d);
            }

            const int SkipSeconds = 10;
        }
    }
}
