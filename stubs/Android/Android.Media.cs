// Stands in for the Android platform: android.media and its parts (Android.Media, .Session, .Browse). There is no
// sound device: a player keeps its source, position and state (its position goes on with the clock while
// it plays; the length is known for a WAV source, which Prepare reads, else 0); a recorder writes an empty file.
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Media
{
    /// <summary>
    /// Prepare measures a WAV source once, and the player then takes its position from a stopwatch
    /// that Start creates and that Pause, Stop and SeekTo replace or drop. A MediaSession holds the
    /// state, metadata and callback, and its Token points back to it, so controllers and transport
    /// controls built from that token all read from or forward to that one session.
    /// MediaBrowser.Connect hands out the static token that a service sets, and it creates the
    /// named service at most once when no token exists yet.
    /// </summary>
    public enum AudioUsageKind { Unknown = 0, Media = 1, VoiceCommunication = 2, Alarm = 4, Notification = 5, NotificationRingtone = 6, Game = 14 }
    public enum AudioContentType { Unknown = 0, Speech = 1, Music = 2, Movie = 3, Sonification = 4 }
    public enum Stream { VoiceCall = 0, System = 1, Ring = 2, Music = 3, Alarm = 4, Notification = 5 }
    public enum AudioSource { Default = 0, Mic = 1, VoiceCommunication = 7 }
    public enum OutputFormat { Default = 0, ThreeGpp = 1, Mpeg4 = 2, AmrNb = 3, AacAdts = 6, Webm = 9, Ogg = 11 }
    public enum AudioEncoder { Default = 0, AmrNb = 1, AmrWb = 2, Aac = 3, HeAac = 4, AacEld = 5, Vorbis = 6, Opus = 7 }
    public enum MediaError { Unknown = 1, ServerDied = 100, Io = -1004, Malformed = -1007, Unsupported = -1010, TimedOut = -110 }
    public enum MediaRecorderInfo { Unknown = 1, MaxDurationReached = 800, MaxFilesizeReached = 801 }

    [Register("android/media/AudioAttributes", DoNotGenerateAcw = true)]
    public sealed class AudioAttributes : Java.Lang.Object
    {
        public AudioUsageKind Usage { get; private set; }
        public AudioContentType ContentType { get; private set; }

        [Register("android/media/AudioAttributes$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            readonly AudioAttributes a = new AudioAttributes();
            public virtual Builder SetUsage(AudioUsageKind usage) { a.Usage = usage; return this; }
            public virtual Builder SetContentType(AudioContentType contentType) { a.ContentType = contentType; return this; }
            public virtual AudioAttributes Build() => a;
        }
    }

    [Register("android/media/MediaPlayer", DoNotGenerateAcw = true)]
    public partial class MediaPlayer : Java.Lang.Object
    {
        IOnPreparedListener preparedListener;
        IOnCompletionListener completionListener;
        IOnErrorListener errorListener;
        int position, duration;
        System.Diagnostics.Stopwatch playing;
        public MediaPlayer() { }
        protected MediaPlayer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler Prepared;
        public event EventHandler Completion;
        public event EventHandler<ErrorEventArgs> Error;
        public event EventHandler SeekComplete;
        public string DataSource { get; private set; }
        public virtual bool IsPlaying { get; private set; }
        public virtual bool Looping { get; set; }
        /// <summary>
        /// With an unknown length (duration 0), Math.Min keeps this at 0 even after SeekTo(5000),
        /// whereas Android reports the position sought; a 3000 ms WAV stops counting at 3000.
        /// </summary>
        public virtual int CurrentPosition => playing == null ? position : (int)Math.Min(duration, position + playing.ElapsedMilliseconds);
        /// <summary>The length of the source in milliseconds: a WAV source's (read by Prepare), else unknown (0) without a decoder.</summary>
        public virtual int Duration => duration;
        public virtual void SetDataSource(string path) => DataSource = path;
        public virtual void SetDataSource(Context context, Android.Net.Uri uri) => DataSource = uri?.ToString();
        public virtual void SetDataSource(Context context, Android.Net.Uri uri, IDictionary<string, string> headers) => DataSource = uri?.ToString();
        public virtual void SetDataSource(Java.IO.FileDescriptor fd) => DataSource = fd?.ToString();
        /// <summary>
        /// This and the next two settings are ignored here, whereas Android applies them to
        /// playback.
        /// </summary>
        public virtual void SetAudioAttributes(AudioAttributes attributes) { }
        public virtual void SetWakeMode(Context context, Android.OS.WakeLockFlags mode) { }
        public virtual void SetVolume(float leftVolume, float rightVolume) { }
        public virtual void Prepare()
        {
            if (DataSource == null) throw new Java.Lang.IllegalStateException("no data source");
            duration = WavLength(DataSource);
            preparedListener?.OnPrepared(this);
            Prepared?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Playback never ends by itself here: reaching Duration raises no completion unless
        /// Complete is called, whereas Android completes at the end of the source.
        /// </summary>
        public virtual void Start() { IsPlaying = true; playing = System.Diagnostics.Stopwatch.StartNew(); }
        public virtual void Pause() { position = CurrentPosition; playing = null; IsPlaying = false; }
        public virtual void Stop() { IsPlaying = false; playing = null; position = 0; }
        public virtual void Reset() { Stop(); DataSource = null; duration = 0; }
        /// <summary>
        /// Release only resets here, so the player stays usable, whereas Android's released player
        /// cannot be used again.
        /// </summary>
        public virtual void Release() => Reset();
        /// <summary>
        /// SeekComplete is raised before SeekTo returns, whereas Android reports the seek's
        /// completion asynchronously.
        /// </summary>
        public virtual void SeekTo(int msec) { position = Math.Max(0, msec); playing = playing == null ? null : System.Diagnostics.Stopwatch.StartNew(); SeekComplete?.Invoke(this, EventArgs.Empty); }

        // The length in milliseconds of a WAV file or address (its format's byte rate and its data's size), else 0.
        static int WavLength(string source)
        {
            try
            {
                using var client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(5) };
                var bytes = source.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? client.GetByteArrayAsync(source).GetAwaiter().GetResult()
                    : System.IO.File.Exists(source) ? System.IO.File.ReadAllBytes(source) : Array.Empty<byte>();
                if (bytes.Length < 44 || System.Text.Encoding.ASCII.GetString(bytes, 0, 4) != "RIFF" || System.Text.Encoding.ASCII.GetString(bytes, 8, 4) != "WAVE")
                    return 0;
                var data = System.Text.Encoding.ASCII.GetString(bytes).IndexOf("data", 12, StringComparison.Ordinal);
                return data < 0 ? 0 : (int)(BitConverter.ToUInt32(bytes, data + 4) * 1000L / BitConverter.ToUInt32(bytes, 28));
            }
            catch (Exception e) when (e is System.Net.Http.HttpRequestException or TaskCanceledException or System.IO.IOException)
            {
                return 0;
            }
        }
        /// <summary>Ends playback as reaching the end of the source does.</summary>
        public void Complete()
        {
            IsPlaying = Looping;
            completionListener?.OnCompletion(this);
            Completion?.Invoke(this, EventArgs.Empty);
        }
        public void Fail(MediaError what, int extra)
        {
            bool handled = errorListener?.OnError(this, what, extra) ?? false;
            Error?.Invoke(this, new ErrorEventArgs(handled, what, extra));
        }
        public virtual void SetOnPreparedListener(IOnPreparedListener listener) => preparedListener = listener;
        public virtual void SetOnCompletionListener(IOnCompletionListener listener) => completionListener = listener;
        public virtual void SetOnErrorListener(IOnErrorListener listener) => errorListener = listener;

        public interface IOnPreparedListener : IJavaObject { void OnPrepared(MediaPlayer mp); }
        public interface IOnCompletionListener : IJavaObject { void OnCompletion(MediaPlayer mp); }
        public interface IOnErrorListener : IJavaObject { bool OnError(MediaPlayer mp, MediaError what, int extra); }

        public class ErrorEventArgs : EventArgs
        {
            public ErrorEventArgs(bool handled, MediaError what, int extra) { Handled = handled; What = what; Extra = extra; }
            public bool Handled { get; set; } public MediaError What { get; } public int Extra { get; }
        }
    }

    [Register("android/media/MediaRecorder", DoNotGenerateAcw = true)]
    public partial class MediaRecorder : Java.Lang.Object
    {
        string outputFile;
        IOnInfoListener infoListener;
        public MediaRecorder() { }
        public MediaRecorder(Context context) { }
        /// <summary>
        /// Always 0 here, whereas Android gives the peak amplitude sampled since the last call.
        /// </summary>
        public virtual int MaxAmplitude => 0;
        public virtual void SetAudioSource(AudioSource audioSource) { }
        public virtual void SetOutputFormat(OutputFormat outputFormat) { }
        public virtual void SetAudioEncoder(AudioEncoder audioEncoder) { }
        /// <summary>
        /// The limit is ignored and the info listener is never called, so MaxDurationReached is
        /// never reported, unlike on Android.
        /// </summary>
        public virtual void SetMaxDuration(int maxDurationMs) { }
        public virtual void SetOutputFile(string path) => outputFile = path;
        public virtual void SetOnInfoListener(IOnInfoListener listener) => infoListener = listener;
        public virtual void Prepare() { if (outputFile == null) throw new Java.Lang.IllegalStateException("no output file"); }
        /// <summary>There is no microphone: recording writes an empty file.</summary>
        public virtual void Start() { if (outputFile != null) System.IO.File.WriteAllBytes(outputFile, Array.Empty<byte>()); }
        public virtual void Pause() { }
        public virtual void Resume() { }
        public virtual void Stop() { }
        public virtual void Reset() => outputFile = null;
        public virtual void Release() => Reset();
        public interface IOnInfoListener : IJavaObject { void OnInfo(MediaRecorder mr, MediaRecorderInfo what, int extra); }
    }

    [Register("android/media/MediaMetadata", DoNotGenerateAcw = true)]
    public sealed class MediaMetadata : Java.Lang.Object
    {
        public const string MetadataKeyTitle = "android.media.metadata.TITLE";
        public const string MetadataKeyArtist = "android.media.metadata.ARTIST";
        public const string MetadataKeyMediaId = "android.media.metadata.MEDIA_ID";
        public const string MetadataKeyDisplayTitle = "android.media.metadata.DISPLAY_TITLE";
        public const string MetadataKeyDisplaySubtitle = "android.media.metadata.DISPLAY_SUBTITLE";
        public const string MetadataKeyDisplayIcon = "android.media.metadata.DISPLAY_ICON";
        readonly Bundle values = new Bundle();
        public string GetString(string key) => values.GetString(key);
        public long GetLong(string key) => values.GetLong(key);
        public Android.Graphics.Bitmap GetBitmap(string key) => values.Read<Android.Graphics.Bitmap>(key, null);
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public MediaDescription Description => new MediaDescription(GetString(MetadataKeyMediaId), GetString(MetadataKeyDisplayTitle) ?? GetString(MetadataKeyTitle), GetString(MetadataKeyDisplaySubtitle) ?? GetString(MetadataKeyArtist), GetBitmap(MetadataKeyDisplayIcon));

        [Register("android/media/MediaMetadata$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : Java.Lang.Object
        {
            readonly MediaMetadata m = new MediaMetadata();
            public Builder PutString(string key, string value) { m.values.PutString(key, value); return this; }
            public Builder PutLong(string key, long value) { m.values.PutLong(key, value); return this; }
            public Builder PutBitmap(string key, Android.Graphics.Bitmap value) { m.values.Put(key, value); return this; }
            public MediaMetadata Build() => m;
        }
    }

    [Register("android/media/MediaDescription", DoNotGenerateAcw = true)]
    public sealed class MediaDescription : Java.Lang.Object
    {
        internal MediaDescription(string mediaId, string title, string subtitle, Android.Graphics.Bitmap icon) { MediaId = mediaId; Title = title; Subtitle = subtitle; IconBitmap = icon; }
        public Android.Graphics.Bitmap IconBitmap { get; }
        public string MediaId { get; }
        public string Title { get; }
        public string Subtitle { get; }
        public Java.Lang.ICharSequence TitleFormatted => Title == null ? null : new Java.Lang.String(Title);
    }

    [Register("android/media/MediaMetadataRetriever", DoNotGenerateAcw = true)]
    public class MediaMetadataRetriever : Java.Lang.Object
    {
        bool hasSource;
        public virtual void SetDataSource(string path) => hasSource = path != null;
        public virtual void SetDataSource(string uri, IDictionary<string, string> headers) => hasSource = uri != null;
        public virtual void SetDataSource(Context context, Android.Net.Uri uri) => hasSource = uri != null;
        /// <summary>No decoder: every key is unknown.</summary>
        public virtual string ExtractMetadata(MetadataKey keyCode) => null;
        /// <summary>No decoder: a source's frame is drawn black (320x180), as a video's frame stands in its thumbnails.</summary>
        public virtual Android.Graphics.Bitmap GetFrameAtTime(long timeUs) =>
            hasSource ? Android.Graphics.Bitmap.CreateBitmap(320, 180, Android.Graphics.Bitmap.Config.Argb8888) : null;
        public virtual void Release() { }
    }

    public enum MetadataKey { Duration = 9, VideoWidth = 18, VideoHeight = 19, VideoRotation = 24, Mimetype = 12, Title = 7 }

    [Register("android/media/RingtoneManager", DoNotGenerateAcw = true)]
    public class RingtoneManager : Java.Lang.Object
    {
        /// <summary>
        /// The type is ignored and every kind gets the notification sound's address, whereas
        /// Android gives a default for each type.
        /// </summary>
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/notification_sound");
    }

    [Flags] public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4, All = 7 }

    [Register("android/media/ExifInterface", DoNotGenerateAcw = true)]
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";
        public ExifInterface(string filename) { }
        public ExifInterface(System.IO.Stream inputStream) { }
        /// <summary>
        /// No file is read, so every tag gives defaultValue, whereas Android returns the image's
        /// stored value when the tag is present.
        /// </summary>
        public virtual int GetAttributeInt(string tag, int defaultValue) => defaultValue;
    }

    public enum Orientation { Undefined = 0, Normal = 1, Rotate90 = 6, Rotate180 = 3, Rotate270 = 8 }
}

namespace Android.Media.Session
{
    public enum PlaybackStateCode { None = 0, Stopped = 1, Paused = 2, Playing = 3, FastForwarding = 4, Rewinding = 5, Buffering = 6, Error = 7, Connecting = 8 }

    [Register("android/media/session/PlaybackState", DoNotGenerateAcw = true)]
    public sealed class PlaybackState : Java.Lang.Object
    {
        public const long ActionPlay = 4, ActionPause = 2, ActionStop = 1, ActionPlayPause = 512, ActionSkipToNext = 32, ActionSkipToPrevious = 16, ActionSeekTo = 256;
        public PlaybackStateCode State { get; private set; }
        public long Position { get; private set; }
        public long Actions { get; private set; }
        public float PlaybackSpeed { get; private set; }

        [Register("android/media/session/PlaybackState$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : Java.Lang.Object
        {
            readonly PlaybackState s = new PlaybackState();
            public Builder() { }
            public Builder(PlaybackState from) { if (from != null) { s.State = from.State; s.Position = from.Position; s.Actions = from.Actions; s.PlaybackSpeed = from.PlaybackSpeed; } }
            public Builder SetActions(long actions) { s.Actions = actions; return this; }
            public Builder SetState(PlaybackStateCode state, long position, float playbackSpeed) { s.State = state; s.Position = position; s.PlaybackSpeed = playbackSpeed; return this; }
            public PlaybackState Build() => new Builder(s).s;
        }
    }

    [Register("android/media/session/MediaSession", DoNotGenerateAcw = true)]
    public sealed class MediaSession : Java.Lang.Object
    {
        readonly Context context;
        public MediaSession(Context context, string tag) { this.context = context; SessionToken = new Token(this); Controller = new MediaController(context, SessionToken); }
        public Token SessionToken { get; }
        public MediaController Controller { get; }
        public bool Active { get; set; }
        internal Callback SessionCallback { get; private set; }
        internal PlaybackState State { get; private set; }
        internal MediaMetadata Metadata { get; private set; }
        internal Android.App.PendingIntent Activity { get; private set; }
        public void SetFlags(MediaSessionFlags flags) { }
        public void SetCallback(Callback callback) => SessionCallback = callback;
        public void SetPlaybackState(PlaybackState state) => State = state;
        public void SetMetadata(MediaMetadata metadata) => Metadata = metadata;
        public void SetSessionActivity(Android.App.PendingIntent pendingIntent) => Activity = pendingIntent;
        public void Release() => Active = false;

        [Register("android/media/session/MediaSession$Token", DoNotGenerateAcw = true)]
        public sealed class Token : Java.Lang.Object, IParcelable
        {
            internal Token(MediaSession session) { Session = session; }
            internal MediaSession Session { get; }
            public int DescribeContents() => 0;
            public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) { }
        }

        [Register("android/media/session/MediaSession$Callback", DoNotGenerateAcw = true)]
        public abstract class Callback : Java.Lang.Object
        {
            public virtual void OnPlay() { }
            public virtual void OnPause() { }
            public virtual void OnStop() { }
            public virtual void OnSkipToNext() { }
            public virtual void OnSkipToPrevious() { }
            public virtual void OnSeekTo(long pos) { }
            public virtual void OnPlayFromMediaId(string mediaId, Bundle extras) { }
            public virtual void OnCustomAction(string action, Bundle extras) { }
        }
    }

    [Flags] public enum MediaSessionFlags { HandlesMediaButtons = 1, HandlesTransportControls = 2 }

    [Register("android/media/session/MediaController", DoNotGenerateAcw = true)]
    public sealed class MediaController : Java.Lang.Object
    {
        readonly MediaSession.Token token;
        public MediaController(Context context, MediaSession.Token token) { this.token = token; }
        public PlaybackState PlaybackState => token?.Session?.State;
        public MediaMetadata Metadata => token?.Session?.Metadata;
        public Android.App.PendingIntent SessionActivity => token?.Session?.Activity;
        public MediaSession.Token SessionToken => token;
        public TransportControls GetTransportControls() => new TransportControls(token?.Session?.SessionCallback);

        /// <summary>Passes each command on to the session's callback.</summary>
        [Register("android/media/session/MediaController$TransportControls", DoNotGenerateAcw = true)]
        public sealed class TransportControls : Java.Lang.Object
        {
            readonly MediaSession.Callback callback;
            internal TransportControls(MediaSession.Callback callback) { this.callback = callback; }
            public void Play() => callback?.OnPlay();
            public void Pause() => callback?.OnPause();
            public void Stop() => callback?.OnStop();
            public void SeekTo(long pos) => callback?.OnSeekTo(pos);
        }
    }
}

namespace Android.Media.Browse
{
    [Register("android/media/browse/MediaBrowser", DoNotGenerateAcw = true)]
    public sealed class MediaBrowser : Java.Lang.Object
    {
        /// <summary>The session token a media browser service hands to browsers that connect to it (the service sets it).</summary>
        public static Android.Media.Session.MediaSession.Token ServiceSessionToken { get; set; }
        static Android.App.Service boundService;
        readonly ConnectionCallback callback;
        public MediaBrowser(Context context, ComponentName serviceComponent, ConnectionCallback callback, Bundle rootHints) { this.callback = callback; ServiceComponent = serviceComponent; }
        public ComponentName ServiceComponent { get; }
        public bool IsConnected { get; private set; }
        public Android.Media.Session.MediaSession.Token SessionToken => IsConnected ? ServiceSessionToken : null;
        /// <summary>As Android binds the browser service: one not running yet is created first (its OnCreate sets the session token).</summary>
        public void Connect()
        {
            if (ServiceSessionToken == null && boundService == null && ServiceComponent?.ManagedType is { } type && typeof(Android.App.Service).IsAssignableFrom(type))
            {
                boundService = (Android.App.Service)Activator.CreateInstance(type);
                boundService.OnCreate();
            }
            // The result is reported before Connect returns, whereas Android calls OnConnected or
            // OnConnectionFailed asynchronously.
            if (ServiceSessionToken == null) { callback?.OnConnectionFailed(); return; }
            IsConnected = true;
            callback?.OnConnected();
        }
        public void Disconnect() => IsConnected = false;

        [Register("android/media/browse/MediaBrowser$ConnectionCallback", DoNotGenerateAcw = true)]
        public class ConnectionCallback : Java.Lang.Object
        {
            public virtual void OnConnected() { }
            public virtual void OnConnectionFailed() { }
            public virtual void OnConnectionSuspended() { }
        }

        [Register("android/media/browse/MediaBrowser$MediaItem", DoNotGenerateAcw = true)]
        public class MediaItem : Java.Lang.Object
        {
        }
    }
}
