/*
 * Plays one chat voice message at a time through a single Android MediaPlayer and keeps its view
 * model in step while it plays. StartPlayer stops any other message that is playing or paused,
 * loads the new URL and starts two 100 ms timers. One timer appends the message's waveform samples
 * one by one to PlayingSoundWaveData. The other turns the player position into a countdown in
 * MediaDuration and tears everything down at the end. The timers fire on pool threads and share
 * _player, _playingChatMessage and the sample index with the public methods, and pause, resume and
 * clear act on whatever StartPlayer set up.
 */
using System;
using System.Linq;
using System.Timers;
using Android.Media;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using AppLogger = Eltaria.Mobile.Common.Services.AppLogger;
using Timer = System.Timers.Timer;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Eltaria.Mobile.Core.Messenging.Audio;
using Eltaria.Mobile.Core.Messenging;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.ViewModels.Audio;
using Eltaria.Mobile.Common.Messages;
using Android.Graphics;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Audio
{
    class ChatPlayerClient : IChatPlayerClient
    {
        private MediaPlayer _player;
        /// <summary>
        /// Length parsed from the message's MediaDuration text, not read from the player; the play
        /// timer uses it to cap playback and to rebuild the label.
        /// </summary>
        private TimeSpan _fileDuration;
        private ChatAudioPlayerViewModel _playingChatMessage;

        private Timer _playTimer;
        private Timer _sampleTimer;
        /// <summary>
        /// Next position in SoundWaveData to copy; set back to 0 on each start.
        /// </summary>
        private int _currentSampleIndex;

        public Type ViewModelSourceType { get; set; }

        public AudioSessionState State { get; set; }

        public EventHandler<double> ProgressCalled { get; set; }

        public void StartPlayer(ChatAudioPlayerViewModel viewModel)
        {
            if (_playingChatMessage != null)
            {
                if (State == AudioSessionState.Playing || State == AudioSessionState.Paused)
                {
                    // Only a different message is stopped here; starting the same one again skips
                    // this block and just reloads it below.
                    if (_playingChatMessage != viewModel && _player != null)
                    {
                        _playTimer?.Stop();
                        _playTimer?.Dispose();
                        _playTimer = null;

                        // The play timer has been writing a countdown into MediaDuration, so the
                        // previous message gets a label rebuilt from its full parsed length in
                        // seconds.
                        _playingChatMessage.MediaDuration = AudioHelper.GetDuration((int)_fileDuration.TotalSeconds);

                        _player.Pause();
                        _playingChatMessage.PlayerState = ChatAudioPlayerViewModel.State.AwaitingPlay;
                        _player.Reset();

                        _sampleTimer?.Stop();
                        _sampleTimer?.Dispose();
                        _sampleTimer = null;

                        // Restores the first 14 samples as the idle waveform; with fewer than 14
                        // samples, or none, the partly drawn waveform is left as it is.
                        if (_playingChatMessage.SoundWaveData?.Count >= 14)
                            _playingChatMessage.PlayingSoundWaveData = new MvxObservableCollection<float>(_playingChatMessage.SoundWaveData.Take(14));
                    }
                }
            }

            _playingChatMessage = viewModel;

            // The player is null on first use and after the play timer has released it at the end
            // of a message.
            if (_player == null)
            {
                _player = new MediaPlayer();
            }

            try
            {
                _player.Reset();
                _player.SetDataSource(viewModel.AudioUrl);
                _player.Prepare();

                // MediaDuration must be minutes and two-digit seconds, so "1:05" gives 65 s. Any
                // other format throws and is logged below, before any timer starts and before
                // State changes, though the player is already prepared and _playingChatMessage
                // already points at the new message.
                _fileDuration = TimeSpan.ParseExact(_playingChatMessage.MediaDuration, "m\\:ss", System.Globalization.CultureInfo.InvariantCulture);

                _currentSampleIndex = 0;
                // Started before playback so the waveform grows along with the audio; it adds one
                // sample per tick, which is ten per second.
                _sampleTimer = new Timer
                {
                    Interval = 100,
                    Enabled = true
                };
                _sampleTimer.Elapsed += Timer_SampleElapsed;

                _player.Start();

                _playTimer = new Timer
                {
                    Interval = 100,
                    Enabled = true
                };
                _playTimer.Elapsed += Timer_PlayElapsed;
                State = AudioSessionState.Playing;
                _playingChatMessage.PlayerState = ChatAudioPlayerViewModel.State.Playing;
                // Emptied so that the sample timer redraws the waveform from the start.
                _playingChatMessage.PlayingSoundWaveData = new MvxObservableCollection<float>();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Copies one sample per tick. When SoundWaveData is null the comparison is false, nothing
        /// is added and only the index moves on. After the last sample it returns at once on each
        /// tick until the timer is stopped.
        /// </summary>
        private void Timer_SampleElapsed(object sender, ElapsedEventArgs e)
        {
            if (_currentSampleIndex >= _playingChatMessage?.SoundWaveData?.Count)
                return;

            float? item = _playingChatMessage?.SoundWaveData?.ElementAt(_currentSampleIndex);

            if (item != null)
                _playingChatMessage.PlayingSoundWaveData.Add(item.Value);

            _currentSampleIndex++;
        }

        private void Timer_PlayElapsed(object sender, ElapsedEventArgs e)
        {
            var leftPlayDuration = 0.0;

            // When the player reports more than a second beyond the parsed length, the parsed
            // length wins: with "1:05" (65000 ms) and a player duration of 70000 ms, the time left
            // is 65000 minus the position.
            if (_player.Duration > (_fileDuration.TotalMilliseconds + 1000))
            {
                leftPlayDuration = (_fileDuration.TotalMilliseconds - _player.CurrentPosition);
            }
            else
            {
                leftPlayDuration = _player.Duration - _player.CurrentPosition;
            }

            // Ends playback when under 100 ms remain or when the position passes the parsed length
            // by a second, so a file longer than its label stops at the label plus one second.
            if (leftPlayDuration < 100 || _player.CurrentPosition >= (_fileDuration.TotalMilliseconds + 1000))
            {
                _playingChatMessage.MediaDuration = AudioHelper.GetDuration((int)_fileDuration.TotalSeconds);

                _player.Stop();
                _playingChatMessage.PlayerState = ChatAudioPlayerViewModel.State.AwaitingPlay;
                State = AudioSessionState.Paused;

                _player.Reset();
                // The player is released and nulled here, so the next StartPlayer builds a new
                // one.
                _player.Release();

                _player = null;

                _playTimer.Stop();
                _playTimer.Dispose();
                _playTimer = null;

                if (_playingChatMessage.SoundWaveData?.Count >= 14)
                    _playingChatMessage.PlayingSoundWaveData = new MvxObservableCollection<float>(_playingChatMessage.SoundWaveData.Take(14));

                _sampleTimer.Stop();
                _sampleTimer.Dispose();
                _sampleTimer = null;

                return;
            }

            // Otherwise the label shows the remaining time in seconds, so 30500 ms left is passed
            // as 30.5.
            _playingChatMessage.MediaDuration = AudioHelper.GetDuration(leftPlayDuration/ 1000.0);
        }

        /// <summary>
        /// Acts only when a player exists, and it sets the state on the passed view model rather
        /// than on the one being played.
        /// </summary>
        public void PausePlayer(ChatAudioPlayerViewModel viewModel)
        {
            if (_player != null)
            {
                _player.Pause();
                _playTimer?.Stop();
                _sampleTimer?.Stop();

                State = AudioSessionState.Paused;

                viewModel.PlayerState = ChatAudioPlayerViewModel.State.Paused;
            }
        }

        /// <summary>
        /// Requires the player and both timers from StartPlayer to still exist; the end-of-message
        /// branch of the play timer nulls all three.
        /// </summary>
        public void ResumePlayer(ChatAudioPlayerViewModel viewModel)
        {
            _player.Start();
            _playTimer.Start();
            _sampleTimer.Start();

            State = AudioSessionState.Playing;

            viewModel.PlayerState = ChatAudioPlayerViewModel.State.Playing;
        }

        /// <summary>
        /// Does nothing without a player. Otherwise it drops the current message without restoring
        /// its label or waveform and keeps the reset player for reuse.
        /// </summary>
        public void ClearPlayer()
        {
            if (_player != null)
            {
                // Both the play timer and the sample timer are stopped here.
                _playingChatMessage = null;

                _player.Pause();
                _player.Reset();

                if (_playTimer != null)
                {
                    _playTimer.Stop();
                    _playTimer.Dispose();
                    _playTimer = null;
                }

                _sampleTimer?.Stop();
                _sampleTimer?.Dispose();
                _sampleTimer = null;
            }
        }
    }
}
