/*
 * Records microphone audio and plays chat voice messages on Android. StartRecording writes an AAC
 * file to the temp folder with MediaRecorder and, every 100 ms, adds the recorder's peak amplitude
 * to a sample list and raises the sample and elapsed-time events. StopRecording stops the
 * recorder, converts the file to MP3 with FFmpeg and raises RecordDataRecovered. Playback shares
 * one MediaPlayer for the last started ChatAudioPlayerViewModel, whose remaining time a second 100
 * ms timer keeps updating until the track ends. Both paths update State.
 */
using Android.Media;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Permissions;
using Laerdal.FFmpeg.Android;
using MvvmCross;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.Media;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Common.Services;
using System.IO;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using System.Timers;
using Path = System.IO.Path;
using Timer = System.Timers.Timer;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Audio
{
    class AudioClient : IAudioClient
    {
        #region Variables

        private MediaPlayer _player;
        private MediaRecorder _recorder;

        private Stopwatch _stopwatch;
        private Timer _timer;
        /// <summary>
        /// Length of the last recording, captured in ResetRecording before the stopwatch is reset,
        /// and later shown as the upload's duration.
        /// </summary>
        private TimeSpan _elapsedTime;

        /// <summary>
        /// One peak amplitude per 100 ms tick; the whole list is passed on every
        /// RecordSamplesUpdated.
        /// </summary>
        private List<int> _soundSamples;
        private string _fileName;
        private string _filePath;

        /// <summary>
        /// The view model whose message the shared player is playing; its display is reset when
        /// another message takes over.
        /// </summary>
        private ChatAudioPlayerViewModel _playingChatMessage;
        private Timer _playTimer;
        #endregion

        #region Events

        public Type ViewModelSourceType { get; set; }
        public EventHandler<List<int>> RecordSamplesUpdated { get; set; }
        public EventHandler<TimeSpan> TimeElapsed { get; set; }
        public AudioSessionState State { get; set; }
        public EventHandler<double> ProgressCalled { get; set; }
        public EventHandler<FileInfos> RecordDataRecovered { get; set; }
        public EventHandler RecordStarted { get; set; }
        #endregion


        /// <summary>
        /// State is set to Paused even when no player exists.
        /// </summary>
        public void PauseAudio()
        {
            if (_player != null)
            {
                _player.Pause();
            }
            State = AudioSessionState.Paused;
        }

        public void ResumeAudio()
        {
            if (_player != null)
            {
                _player.Start();
            }
            State = AudioSessionState.Playing;
        }


        /// <summary>
        /// Start chat audio record
        /// </summary>
        public void StartRecording()
        {
            // Without the record permission, only the permission request is made and nothing is
            // recorded; the caller has to start again later.
            if (!AndroidService.Instance.Context.IsRecordPermissionGranted())
            {
                AndroidService.Instance.Context.RequestRecordPermission(RequestPermissionOrigin.AudioClient, null);
                return;
            }

            if (_recorder == null)
            {
                _recorder = new MediaRecorder();
            }

            // The name has one-second resolution, so two starts within the same second write to
            // the same path.
            _fileName = "AudioRecord-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".aac";
            _filePath = Path.Combine(Path.GetTempPath(), _fileName);

            try
            {
                _soundSamples = new List<int>();

                // Reset returns a reused recorder to its initial state; the following calls must
                // stay in this order, since MediaRecorder requires source, then format, then
                // encoder and file, then Prepare before Start.
                _recorder.Reset();

                _recorder.SetAudioSource(AudioSource.Mic);
                _recorder.SetOutputFormat(OutputFormat.AacAdts);
                _recorder.SetAudioEncoder(AudioEncoder.Aac);
                _recorder.SetOutputFile(_filePath);

                _recorder.Prepare();
                _recorder.Start();

                _stopwatch = new Stopwatch();
                _stopwatch.Start();

                _timer = new Timer();
                _timer.Interval = 100;

                _timer.Enabled = true;
                _timer.Elapsed += Timer_RecordElapsed;
                _timer.Start();

                State = AudioSessionState.Recording;

                // Raised only after the recorder and timer have started; on an exception neither
                // this event nor the Recording state happens.
                RecordStarted?.Invoke(this, null);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex, null);
            }
        }

        /// <summary>
        /// Event for record time elapsed
        /// </summary>
        private void Timer_RecordElapsed(object sender, ElapsedEventArgs e)
        {
            // MaxAmplitude gives the peak since its previous call, so each entry is the loudest
            // point of the last interval.
            _soundSamples.Add(_recorder.MaxAmplitude);
            RecordSamplesUpdated?.Invoke(this, _soundSamples);
            TimeElapsed?.Invoke(this, _stopwatch.Elapsed);
        }

        /// <summary>
        /// Stop chat audio record
        /// </summary>
        public void StopRecording()
        {
            // The recorder is stopped before conversion so that FFmpeg reads a finished file.
            ResetRecording();
            FileInfos fileInfo = GetRecordData();
            RecordDataRecovered?.Invoke(this, fileInfo);
        }

        /// <summary>
        /// Reset audio recording object
        /// </summary>
        private void ResetRecording()
        {
            // Does nothing unless a recording is running; _stopwatch and _timer are only set by
            // StartRecording.
            if (_recorder != null && _stopwatch != null && _stopwatch.IsRunning)
            {
                _stopwatch.Stop();
                _recorder.Stop();
                _elapsedTime = _stopwatch.Elapsed;
                _stopwatch.Reset();
                _recorder.Reset();
                _timer.Stop();
                _timer.Dispose();
            }
        }

        /// <summary>
        /// Delete chat audio record
        /// </summary>
        public void DeleteRecording()
        {
            ResetRecording();
            try
            {
                // Only the AAC file is removed; an exception, for instance when no recording set
                // the path, is logged and State still becomes RecordDeleted.
                File.Delete(_filePath);
            }
            catch(Exception ex)
            {
                AppLogger.Instance.TrackException(ex, null);
            }
            State = AudioSessionState.RecordDeleted;
        }

        /// <summary>
        /// Return file info to upload chat audio record
        /// </summary>
        public FileInfos GetRecordData()
        {
            try
            {
                // Turns the ".aac" extension into ".mp3" for the converted file's path.
                string sPathMp3 = _filePath.Replace("aac", "mp3");
                // FFmpeg options: -vn drops any video stream, -ar 44100 sets the sample rate, -ac
                // 2 makes it stereo and -b:a 192k sets the audio bitrate.
                string sCommand = "-i " + _filePath + " -vn -ar 44100 -ac 2 -b:a 192k " + sPathMp3;

                Config.IgnoreSignal(Signal.Sigxcpu);
                int rc = FFmpeg.Execute(sCommand);

                // Return code 0 means FFmpeg finished successfully; any other code gives null.
                if (rc == 0)
                {
                    // The stream is left open and handed out in DataStream, so the receiver of the
                    // FileInfos holds it.
                    FileStream fileStreamMp3 = File.OpenRead(sPathMp3);
                    return new FileInfos()
                    {
                        Filename = Path.GetFileName(sPathMp3),
                        Extension = ".mp3",
                        MediaType = MediaCenterType.audio,
                        DataStream = fileStreamMp3,
                        Size = fileStreamMp3.Length,
                        MimeType = "audio/mpeg",
                        AudioDuration = GetDuration(Math.Truncate(_elapsedTime.TotalSeconds))
                    };
                }
                // Null is also returned when the conversion or opening the file throws, after the
                // exception is logged.
                return null;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex, null);
                return null;
            }
        }

        /// <summary>
        /// Start read audio with room player
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="filename"></param>
        public void StartGlobalPlayerAudio(string uri, string filename)
        {
        }

        /// <summary>
        /// Start read audio with chat player
        /// </summary>
        public void StartChatPlayerAudio(ChatAudioPlayerViewModel viewModel)
        {
            // When switching to a different message while one is playing or paused, the old one's
            // timer is dropped and its view model is reset to show the full length and await play.
            if (_playingChatMessage != null)
            {
                if (State == AudioSessionState.Playing || State == AudioSessionState.Paused)
                {
                    if (_playingChatMessage != viewModel)
                    {
                        if (_player != null)
                        {
                            _playTimer?.Stop();
                            _playTimer?.Dispose();
                            _playTimer = null;

                            _playingChatMessage.MediaDuration = GetAudioPlayerDuration(_player.Duration);
                            _player.Pause();
                            _playingChatMessage.PlayerState = ChatAudioPlayerViewModel.State.AwaitingPlay;

                            _player.Reset();
                        }
                    }
                }
            }

            // Starting the same message again falls through to here and restarts it from the
            // beginning.
            _playingChatMessage = viewModel;

            if (_player == null)
            {
                _player = new MediaPlayer();
            }

            try
            {
                // MediaPlayer accepts a new data source only after Reset; Prepare is synchronous,
                // so this call waits until the source is ready.
                _player.Reset();
                _player.SetDataSource(viewModel.AudioUrl);
                _player.Prepare();
                _player.Start();

                _playTimer = new Timer();
                _playTimer.Interval = 100;

                // Setting Enabled starts the timer, so no separate Start call is needed.
                _playTimer.Enabled = true;
                _playTimer.Elapsed += Timer_PlayElapsed;

                State = AudioSessionState.Playing;

                _playingChatMessage.PlayerState = ChatAudioPlayerViewModel.State.Playing;
            }
            catch (Exception ex)
            {
                // On failure the state and view model are left unchanged.
                AppLogger.Instance.TrackException(ex, null);
            }
        }

        private void Timer_PlayElapsed(object sender, ElapsedEventArgs e)
        {
            // Remaining milliseconds; for example Duration 65000 and CurrentPosition 5000 leave
            // 60000, shown as "1:00".
            int duration = _player.Duration - _player.CurrentPosition;
            // Under 10 ms left counts as the end: the player is released and set to null, so the
            // next StartChatPlayerAudio creates a new one.
            if (duration < 10)
            {
                _playingChatMessage.MediaDuration = GetAudioPlayerDuration(_player.Duration);
                _player.Pause();
                _playingChatMessage.PlayerState = ChatAudioPlayerViewModel.State.AwaitingPlay;
                State = AudioSessionState.Paused;
                _player.Reset();
                _player.Release();
                _player = null;
                _playTimer.Stop();
                _playTimer.Dispose();
                _playTimer = null;
            }
            else
            {
                _playingChatMessage.MediaDuration = GetAudioPlayerDuration(duration);
            }
        }

        /// <summary>
        /// Pause read audio with chat player
        /// </summary>
        public void PauseChatPlayerAudio(ChatAudioPlayerViewModel viewModel)
        {
            if (_player != null)
            {
                _player.Pause();
                // The timer is only stopped, not disposed, so ResumeChatPlayerAudio can restart
                // it.
                _playTimer?.Stop();
                State = AudioSessionState.Paused;
                viewModel.PlayerState = ChatAudioPlayerViewModel.State.Paused;
            }
        }

        /// <summary>
        /// Resume read audio with chat player
        /// </summary>
        public void ResumeChatPlayerAudio(ChatAudioPlayerViewModel viewModel)
        {
            // Needs both the player and play timer, which exist only between StartChatPlayerAudio
            // and the end of the track or ClearChatPlayer.
            _player.Start();
            _playTimer.Start();

            State = AudioSessionState.Playing;
            viewModel.PlayerState = ChatAudioPlayerViewModel.State.Playing;
        }

        /// <summary>
        /// Clear read audio with chat player
        /// </summary>
        public void ClearChatPlayer()
        {
            if (_player != null)
            {
                // The player is reset but kept for reuse; State is not changed here.
                _playingChatMessage = null;
                _player.Pause();
                _player.Reset();

                if (_playTimer != null)
                {
                    _playTimer.Stop();
                    _playTimer.Dispose();
                    _playTimer = null;
                }
            }
        }

        /// <summary>
        /// Pause read audio with room player
        /// </summary>
        public void PauseGlobalPlayerAudio()
        {
        }

        /// <summary>
        /// Resume read audio with room player
        /// </summary>
        public void ResumeGlobalPlayerAudio()
        {
        }

        /// <summary>
        /// Get duration of record audio
        /// </summary>
        /// <param name="time">time is seconds from DateTime</param>
        private string GetDuration(double time)
        {
            // Example: 3725 seconds gives hour 1, min 2, sec 5, so "1:02:05"; 75 seconds gives
            // "1:15".
            double hour = Math.Truncate(time / 3600);
            double min = Math.Truncate((time % 3600) / 60);
            double sec = Math.Truncate((time % 3600) % 60);

            if (hour == 0)
            {
                return string.Format("{0}:{1:00}", min, sec);
            }
            return string.Format("{0}:{1:00}:{2:00}", hour, min, sec);
        }

        /// <summary>
        /// Get duration of record audio
        /// </summary>
        /// <param name="time">time is milliseconds from MediaDuration</param>
        private string GetAudioPlayerDuration(int time)
        {
            // Integer division drops the milliseconds first, so 61999 gives 61 seconds, shown as
            // "1:01"; 3725000 gives min 62 and hour 1, shown as "1:02:05".
            double sec = Math.Truncate((double)(time / 1000));
            double min = Math.Truncate(sec / 60);
            double hour = Math.Truncate(min / 60);

            if (hour == 0)
            {
                return string.Format("{0}:{1:00}", min, sec % 60);
            }
            return string.Format("{0}:{1:00}:{2:00}", hour, min % 60, sec % 60);
        }
    }
}
