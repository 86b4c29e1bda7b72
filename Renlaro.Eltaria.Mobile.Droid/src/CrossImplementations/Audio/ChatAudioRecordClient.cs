/*
 * Records a chat voice message from the microphone into a temporary AAC file with MediaRecorder. A
 * timer samples the peak amplitude every 100 ms and raises RecordSamplesUpdated and TimeElapsed.
 * StopRecording finishes the recorder, converts the file to MP3 with FFmpeg and raises
 * RecordDataRecovered with the stream, duration and samples; DeleteRecording finishes it and
 * removes the AAC file. The recorder object is kept and reused across recordings, and an optional
 * company time limit is enforced by the recorder itself and reported through OnInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Timers;
using Android.Media;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Permissions;
using Laerdal.FFmpeg.Android;
using Serilog;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Signal = Laerdal.FFmpeg.Android.Signal;
using Xamarin.Auth;
using Xamarin.Essentials;
using FFmpeg = Laerdal.FFmpeg.Android.FFmpeg;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Audio
{
    public class ChatAudioRecordClient : Java.Lang.Object, MediaRecorder.IOnInfoListener, IChatAudioRecordClient
    {
        private MediaRecorder _recorder;
        private Stopwatch _stopwatch;
        private System.Timers.Timer _timer;
        private TimeSpan _elapsedTime;
        /// <summary>
        /// Peak amplitudes collected since the last start, one per timer tick; the same list
        /// instance is passed to RecordSamplesUpdated on every tick.
        /// </summary>
        private List<int> _soundSamples;
        private string _fileName;
        private string _filePath;
        /// <summary>
        /// True from a successful start until the next reset; it guards ResetRecording so the stop
        /// logic runs once per recording.
        /// </summary>
        private bool _isRecording;
        /// <summary>
        /// Set by OnInfo when the recorder has stopped itself at the limit, so that ResetRecording
        /// does not call Stop again.
        /// </summary>
        private bool _maxDurationReached;

        public Type ViewModelSourceType { get; set; }

        public AudioSessionState State { get; set; }

        public EventHandler<List<int>> RecordSamplesUpdated { get; set; }

        public EventHandler<TimeSpan> TimeElapsed { get; set; }

        public EventHandler<FileInfos> RecordDataRecovered { get; set; }

        public EventHandler RecordStarted { get; set; }

        public void StartRecording()
        {
            // Without permission, the request is raised and nothing is recorded; the caller has to
            // start again once permission is granted.
            if (AndroidService.Instance.Context.IsRecordPermissionGranted()==false)
            {
                AndroidService.Instance.Context.RequestRecordPermission(RequestPermissionOrigin.ChatAudioRecordClient);
                return;
            }

            if (_recorder == null)
            {
                _recorder = new MediaRecorder();
            }

            // The file name carries the local time to the second and goes in the temp folder.
            _fileName = $"AudioRecord-{DateTime.Now:yyyyMMddHHmmss}.aac";
            _filePath = Path.Combine(Path.GetTempPath(), _fileName);

            try
            {
                _soundSamples = new List<int>();
                _maxDurationReached = false;
                // Reset returns a reused recorder to its initial state. MediaRecorder then needs
                // source, format, encoder and output file set in this order before Prepare and
                // Start.
                _recorder.Reset();
                _recorder.SetAudioSource(AudioSource.Mic);
                _recorder.SetOutputFormat(OutputFormat.AacAdts);
                _recorder.SetAudioEncoder(AudioEncoder.Aac);
                _recorder.SetOutputFile(_filePath);

                var duration = EltariaApp.Instance.CurrentCompanyParameters?.FeaturesConfigurations?.ChatAudioMessageMaxDuration;
                // The lifted comparison is false for a null limit, so missing parameters fall to
                // the else branch. A limit of 60 seconds becomes 60000 ms, and only then is this
                // instance registered for the max-duration notice.
                if (duration > 0)
                {
                    _recorder.SetMaxDuration(duration.Value * 1000);
                    _recorder.SetOnInfoListener(this);
                }
                else
                {
                    // Zero disables the limit, clearing any limit left from an earlier recording
                    // on this reused recorder.
                    _recorder.SetMaxDuration(0);
                }

                _recorder.Prepare();
                _recorder.Start();

                _stopwatch = new Stopwatch();
                _stopwatch.Start();

                // Elapsed fires on a thread-pool thread about ten times a second, so the event
                // handlers run off the UI thread.
                _timer = new System.Timers.Timer { Interval = 100, Enabled = true };
                _timer.Elapsed += Timer_RecordElapsed;
                _timer.Start();
                _isRecording = true;

                State = AudioSessionState.Recording;

                RecordStarted?.Invoke(this, null);
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception);
            }
        }

        private void Timer_RecordElapsed(object sender, ElapsedEventArgs e)
        {
            // MaxAmplitude returns the peak since its previous call, so each sample covers roughly
            // one 100 ms tick.
            _soundSamples.Add(_recorder.MaxAmplitude);
            RecordSamplesUpdated?.Invoke(this, _soundSamples);
            TimeElapsed?.Invoke(this, _stopwatch.Elapsed);
        }

        public void StopRecording()
        {
            // The recorder is stopped and reset before conversion, so the AAC file is complete
            // when FFmpeg reads it.
            ResetRecording();

            var data = GetRecordData();
            RecordDataRecovered?.Invoke(this, data);
        }

        public void PauseRecording()
        {
            // Stopwatch, recorder and timer are paused together, so the elapsed time and samples
            // leave out the pause.
            _stopwatch.Stop();
            _recorder.Pause();
            _timer.Stop();
        }

        private void ResetRecording()
        {
            if (_recorder != null && _isRecording)
            {
                _isRecording = false;
                _stopwatch.Stop();
                if (!_maxDurationReached)
                {
                    _recorder.Stop();
                }
                _maxDurationReached = false;
                // Elapsed time is saved before the stopwatch is reset, because GetRecordData reads
                // it for the duration.
                _elapsedTime = _stopwatch.Elapsed;

                _stopwatch.Reset();
                // The reset leaves the recorder ready to be configured again by the next
                // StartRecording.
                _recorder.Reset();

                _timer.Stop();
                _timer.Dispose();
            }
        }

        public void DeleteRecording()
        {
            ResetRecording();
            try
            {
                // Only the AAC file is removed; an MP3 is produced only by StopRecording.
                File.Delete(_filePath);
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception);
            }

            State = AudioSessionState.RecordDeleted;
        }

        public FileInfos GetRecordData()
        {
            try
            {
                // The MP3 path is made by replacing aac with mp3 in the path text, so
                // AudioRecord-….aac becomes AudioRecord-….mp3 in the same folder.
                var mp3Path = _filePath.Replace("aac", "mp3");
                // FFmpeg drops any video stream and writes the audio at 44.1 kHz, in stereo, at 64
                // kbit/s.
                var convertToMp3TaskArguments = $"-i {_filePath} -vn -ar 44100 -ac 2 -b:a 64k {mp3Path}";
                Config.IgnoreSignal(Signal.Sigxcpu);

                var soundWaves = _soundSamples.ConvertAll(ConvertSamples);
                var ffmpegRecordingResponse = FFmpeg.Execute(convertToMp3TaskArguments);

                // Exit code zero means the conversion succeeded; any other code returns null,
                // which StopRecording still passes to RecordDataRecovered.
                if (ffmpegRecordingResponse == 0)
                {
                    // The opened stream is handed to the FileInfos and is not closed here.
                    var streamMp3Path = File.OpenRead(mp3Path);
                    // AudioDuration uses whole seconds: a recording of 12.8 s is passed on as 12.
                    var dataAndroid = new FileInfos
                    {
                        Filename = Path.GetFileName(mp3Path),
                        Extension = ".mp3",
                        MediaType = Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums.MediaCenterType.audio,
                        DataStream = streamMp3Path,
                        Size = streamMp3Path.Length,
                        MimeType = "audio/mpeg",
                        AudioDuration = AudioHelper.GetDuration(Math.Truncate(_elapsedTime.TotalSeconds)),
                        AudioSoundWaves = soundWaves,
                    };

                    return dataAndroid;
                }
                    
                return null;
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception);
                return null;
            }
        }

        /// <summary>
        /// Widens each integer amplitude to float for the AudioSoundWaves list.
        /// </summary>
        private float ConvertSamples(int input)
        {
            return input;
        }

        /// <summary>
        /// When the company limit is reached the recorder stops itself; only the timing is halted
        /// here, so the user can still send or delete it.
        /// </summary>
        public void OnInfo(MediaRecorder mr, MediaRecorderInfo what, int extra)
        {
            if (what == MediaRecorderInfo.MaxDurationReached)
            {
                // Only the max-duration notice is handled. The flag keeps ResetRecording from
                // calling Stop on a recorder that has already stopped.
                _maxDurationReached = true;
                _stopwatch.Stop();
                _timer.Stop();
            }
        }
    }
}
