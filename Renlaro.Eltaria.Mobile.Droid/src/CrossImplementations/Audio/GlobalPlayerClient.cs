/*
 * Drives a single app-wide audio track through one Android MediaPlayer and reports its state to
 * listeners. Start, pause and resume requests from outside go through the MediaController's
 * transport controls set by InitMediaController, while Play, Pause and Resume do the actual player
 * work, so InitMediaController must run before StartPlayer or ResumePlayer. StartPlayer only
 * records the file to play. Play later loads its URL and starts the player plus a 100 ms timer
 * that counts down the track and raises ProgressUpdated. Every state change in Play, Pause, Resume
 * and StopPlayer raises CurrentPlayingItemUpdated and publishes GlobalPlayerStateUpdatedMessage.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using Android.Graphics;
using Android.Media;
using Android.Media.Session;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Messages;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Audio;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Timer = System.Timers.Timer;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Audio
{
    public class GlobalPlayerClient : IGlobalPlayerClient
    {
        private AudioFileViewModel _currentlyPlayingFile;
        private MediaController _mediaController;

        /// <summary>
        /// Builder holding the music and media attributes applied to the player made in the
        /// constructor; a player recreated in StartPlayer builds its own attributes.
        /// </summary>
        public AudioAttributes.Builder AudioAttributes;
        
        /// <summary>
        /// Set while a seek runs, so the timer skips its progress report and a second seek arriving
        /// in the meantime is ignored.
        /// </summary>
        bool _isSettingProgress;
        MediaPlayer _player;
        Timer _playTimer;

        public GlobalPlayerClient()
        {
            AudioAttributes = new AudioAttributes.Builder()
                .SetContentType(AudioContentType.Music)
                .SetUsage(AudioUsageKind.Media);

            _player = new MediaPlayer();
            // A partial wake lock keeps the CPU running while audio plays with the screen off.
            _player.SetWakeMode(AndroidService.Instance.Context, Android.OS.WakeLockFlags.Partial);
            _player.SetAudioAttributes(AudioAttributes.Build());
        }

        public bool IsPlayerDisplayed { get; set; }

        public Type ViewModelSourceType { get; set; }

        public AudioSessionState State { get; set; }

        public event EventHandler<double> ProgressUpdated;
        
        public event EventHandler<GlobalPlayerItem> CurrentPlayingItemUpdated;

        internal void SetOnCompletionListener(BackgroundAudioService backgroundAudioService)
        {
            _player?.SetOnCompletionListener(backgroundAudioService);
        }

        /// <summary>
        /// Reads position and length from the player, so _player must not be null, which it is
        /// after ClearPlayer. Track fields fall back to null and Guid.Empty when no file is loaded.
        /// </summary>
        public GlobalPlayerItem GetCurrentGlobalPlayerItem()
        {
            return new GlobalPlayerItem
            {
                CurrentDuration = TimeSpan.FromMilliseconds(_player.CurrentPosition),
                Duration = TimeSpan.FromMilliseconds(_player.Duration),
                State = State,
                PostId = _currentlyPlayingFile?.PostId ?? Guid.Empty,
                Name = _currentlyPlayingFile?.TrackName,
                SocialAccountName = _currentlyPlayingFile?.SocialAccountName,
                Image = _currentlyPlayingFile?.ImageUrl
            };
        }
        
        /// <summary>
        /// The loaded track and its state, without reading the player; null when no track is
        /// loaded.
        /// </summary>
        public GlobalPlayerItem GetCurrentGlobalPlayerLightItem()
        {
            if (_currentlyPlayingFile == null)
                return null;

            return new GlobalPlayerItem
            {
                State = State,
                PostId = _currentlyPlayingFile.PostId,
                Name = _currentlyPlayingFile.TrackName,
                SocialAccountName = _currentlyPlayingFile.SocialAccountName,
                Image = _currentlyPlayingFile.ImageUrl
            };
        }

        /// <summary>
        /// Routes the pause through the media session rather than the player, and does nothing
        /// before InitMediaController.
        /// </summary>
        public void PausePlayer()
        {
            if (_mediaController != null)
            {
                _mediaController.GetTransportControls()?.Pause();
            }
        }

        /// <summary>
        /// Does nothing unless the player is actually playing, so a second pause raises no extra
        /// events.
        /// </summary>
        public void Pause()
        {
            if (_player != null && _player.IsPlaying)
            {
                _player?.Pause();
                _playTimer?.Stop();

                State = AudioSessionState.Paused;

                var globalPlayerItem = GetCurrentGlobalPlayerItem();
                CurrentPlayingItemUpdated?.Invoke(this, globalPlayerItem);
                EltariaMvxMessenger.Instance.Publish(new GlobalPlayerStateUpdatedMessage(this, IsPlayerDisplayed, State == AudioSessionState.Playing, _currentlyPlayingFile?.PostId));
            }
        }

        public void RemoveOnCompletionListener()
        {
            _player?.SetOnCompletionListener(null);
        }

        /// <summary>
        /// Goes through the session's transport controls; the player itself is restarted in Play,
        /// which calls Resume when paused.
        /// </summary>
        public void ResumePlayer()
        {
            _mediaController.GetTransportControls().Play();
        }

        private void Resume()
        {
            _player?.Start();
            _playTimer?.Start();

            State = AudioSessionState.Playing;

            var globalPlayerItem = GetCurrentGlobalPlayerItem();
            CurrentPlayingItemUpdated?.Invoke(this, globalPlayerItem);
            EltariaMvxMessenger.Instance.Publish(new GlobalPlayerStateUpdatedMessage(this, IsPlayerDisplayed, State == AudioSessionState.Playing, _currentlyPlayingFile?.PostId));
        }

        /// <summary>
        /// progress is in seconds and is converted to milliseconds, so 12.5 seeks to 12500 ms.
        /// </summary>
        public void SetProgress(double progress)
        {
            if (!_isSettingProgress)
            {
                _isSettingProgress = true;
                var progressInDouble = progress * 1000;
                _player.SeekTo((int)progressInDouble);
                _isSettingProgress = false;
            }
        }

        /// <summary>
        /// The player is stopped and reset only when switching to another file while one is playing
        /// or paused. Its Duration goes back to the full length, which the timer had replaced with
        /// a countdown, and State becomes AwaitingPlay so that Play loads the new file instead of
        /// resuming the old one.
        /// </summary>
        public void StartPlayer(AudioFileViewModel viewModel, bool shouldStartImmediatly = true)
        {
            if (_currentlyPlayingFile != null)
            {
                if (State == AudioSessionState.Playing || State == AudioSessionState.Paused)
                {
                    if (_currentlyPlayingFile != viewModel && _player != null)
                    {
                        _currentlyPlayingFile.Duration = TimeSpan.FromMilliseconds(_player.Duration);
                        State = AudioSessionState.AwaitingPlay;
                        _playTimer?.Stop();
                        _playTimer?.Dispose();
                        _playTimer = null;
                        _player.Pause();
                        _player.Reset();
                    }
                }
            }

            if (_player == null)
            {
                _player = new MediaPlayer();
                _player.SetWakeMode(AndroidService.Instance.Context, Android.OS.WakeLockFlags.Partial);
                _player.SetAudioAttributes(new AudioAttributes.Builder()
                    .SetContentType(AudioContentType.Music)
                    .SetUsage(AudioUsageKind.Media)
                    .Build());
            }

            _currentlyPlayingFile = viewModel;
            IsPlayerDisplayed = true;

            // Loads nothing itself: the play request goes to the session, and Play then loads
            // _currentlyPlayingFile.
            _mediaController.GetTransportControls().Play();

        }

        /// <summary>
        /// Contains no await, so the whole method runs on the caller's thread and blocks on Get
        /// until the current file's image is loaded.
        /// </summary>
        public async Task<MediaMetadata> GetMediaMetadata()
        {
            Bitmap bitmap = null;

            bitmap = GlideHelper
                        .WithCurrentFragmentOrDefaultContext(AndroidService.Instance.Context)
                        .AsBitmap()
                        .Load(_currentlyPlayingFile?.ImageUrl)
                        .Submit()
                        .Get() as Bitmap;

            var mediaMetaData = new MediaMetadata.Builder()
                    .PutString("android.media.metadata.DISPLAY_TITLE", _currentlyPlayingFile?.TrackName)
                    .PutString("android.media.metadata.DISPLAY_SUBTITLE", _currentlyPlayingFile?.SocialAccountName)
                    .PutBitmap("android.media.metadata.DISPLAY_ICON", bitmap)
                    .Build();

            return mediaMetaData;
        }

        public void InitMediaController(MediaController mediaController)
        {
            _mediaController = mediaController;
        }

        /// <summary>
        /// Paused resumes in place, Playing does nothing, and any other state loads the current
        /// file from scratch; _currentlyPlayingFile must have been set by StartPlayer first.
        /// </summary>
        public void Play()
        {
            if (State == AudioSessionState.Paused)
            {
                Resume();
            }
            else if (State != AudioSessionState.Playing)
            {
                try
                {
                    _player.Reset();

                    _player.SetDataSource(_currentlyPlayingFile.Url);
                    // Prepare is synchronous and blocks until the source is ready; a failure here
                    // is logged and leaves State as it was.
                    _player.Prepare();

                    _player.Start();

                    // A new timer is made on each load; StartPlayer, StopPlayer and ClearPlayer
                    // dispose the previous one.
                    _playTimer = new Timer
                    {
                        Interval = 100,
                        Enabled = true
                    };

                    _playTimer.Elapsed += Timer_PlayElapsed;

                    State = AudioSessionState.Playing;

                    var globalPlayerItem = GetCurrentGlobalPlayerItem();
                    CurrentPlayingItemUpdated?.Invoke(this, globalPlayerItem);
                    EltariaMvxMessenger.Instance.Publish(new GlobalPlayerStateUpdatedMessage(this, IsPlayerDisplayed, State == AudioSessionState.Playing, _currentlyPlayingFile?.PostId));
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }
            }
        }

        /// <summary>
        /// Needs a loaded file as well as a player. The event item is built before Reset so it
        /// still reads the track's position and length, and Reset then readies the player for the
        /// next SetDataSource.
        /// </summary>
        public void StopPlayer()
        {
            if (_player == null)
                return;

            _playTimer?.Stop();
            _playTimer?.Dispose();
            _playTimer = null;
            _player.Stop();

            // Puts back the full length that the timer had overwritten with the remaining time.
            _currentlyPlayingFile.Duration = TimeSpan.FromMilliseconds(_player.Duration);
            _currentlyPlayingFile.IsCurrentlyPlaying = false;

            State = AudioSessionState.AwaitingPlay;

            var globalPlayerItem = GetCurrentGlobalPlayerItem();
            CurrentPlayingItemUpdated?.Invoke(this, globalPlayerItem);
            EltariaMvxMessenger.Instance.Publish(new GlobalPlayerStateUpdatedMessage(this, IsPlayerDisplayed, State == AudioSessionState.Playing, _currentlyPlayingFile?.PostId));

            _player.Reset();
        }

        public void SetVolume(float volume)
        {
            _player?.SetVolume(volume, volume);
        }

        /// <summary>
        /// Runs on a pool thread every 100 ms and reuses the file's Duration as the remaining time,
        /// so a 180000 ms track at 45000 ms shows 135000 ms. Once nothing remains, StopPlayer runs.
        /// </summary>
        private void Timer_PlayElapsed(object sender, ElapsedEventArgs e)
        {
            if (_player == null)
                return;

            var playerRemainingTime = _player.Duration - _player.CurrentPosition;

            _currentlyPlayingFile.Duration = TimeSpan.FromMilliseconds(playerRemainingTime);

            if (playerRemainingTime <= 0)
            {
                StopPlayer();
                return;
            }

            if (!_isSettingProgress)
                ProgressUpdated?.Invoke(this, (int)(_player.CurrentPosition / 1000));
        }

        /// <summary>
        /// Stops the session and disposes the player, so the next StartPlayer creates a fresh one;
        /// the timer and state are reset even when there is no player.
        /// </summary>
        public void ClearPlayer()
        {
            if (_player != null)
            {
                _currentlyPlayingFile = null;

                _mediaController?.GetTransportControls().Stop();

                _player.Stop();
                _player.Dispose();
                _player = null;
            }

            _playTimer?.Stop();
            _playTimer?.Dispose();
            _playTimer = null;

            State = AudioSessionState.AwaitingPlay;
            IsPlayerDisplayed = false;
        }

        /// <summary>
        /// ClearPlayer runs first so that its stop request still reaches the controller before the
        /// controller is disposed.
        /// </summary>
        public void Destroy()
        {
            ClearPlayer();

            _mediaController?.Dispose();
            _mediaController = null;
        }

        /// <summary>
        /// forwardTime is in seconds, so 10 moves the position 10000 ms ahead, and the new position
        /// is reported at once in whole seconds.
        /// </summary>
        public void ForwardPlayer(int forwardTime)
        {
            if (!_isSettingProgress)
            {
                _isSettingProgress = true;
                var progressInInt = forwardTime * 1000;
                _player.SeekTo(_player.CurrentPosition + progressInInt);
                ProgressUpdated?.Invoke(this, (int)(_player.CurrentPosition / 1000));
                _isSettingProgress = false;
            }
        }

        /// <summary>
        /// Works like ForwardPlayer but subtracts, so 10 seeks 10000 ms back.
        /// </summary>
        public void BackwardPlayer(int backwardTime)
        {
            if (!_isSettingProgress)
            {
                _isSettingProgress = true;
                var progressInInt = backwardTime * 1000;
                _player.SeekTo(_player.CurrentPosition - progressInInt);
                ProgressUpdated?.Invoke(this, (int)(_player.CurrentPosition / 1000));
                _isSettingProgress = false;
            }
        }
    }
}
