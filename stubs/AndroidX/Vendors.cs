// Stands in for the other vendors' Android libraries the app names:
// - Google Play services (Android.Gms.Common, .Common.Apis, .Tasks, .SafetyNet, .Analytics,
//   .Analytics.HitBuilders): there are no Play services here. Tasks complete once and tell their
//   listeners; the SafetyNet attestation answers "not attested" (no JWS result), Verify Apps is off
//   and no harmful app is listed; analytics hits are built and sent nowhere.
// - Firebase Messaging (Firebase.Messaging): no token is handed out (the token task fails) and no
//   message arrives.
// - Facebook sharing (Xamarin.Facebook.*) and WeChat (Com.Tencent.MM.Opensdk.*): neither app is
//   here; a share dialog shows nothing and a WeChat request is not handed over.
// - FFmpeg (Laerdal.FFmpeg.Android): runs the ffmpeg program of this machine when there is one.
// - Microcharts and Microcharts.Droid: charts keep their entries and settings; nothing is drawn.
// - PhotoView (ImageViews.Photo) and the Xamarin.Auth namespace.
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using SkiaSharp;

namespace Android.Gms.Tasks
{
    public interface IOnCompleteListener : IJavaObject { void OnComplete(Task task); }

    /// <summary>A task that ends once, with a result or an exception, and tells its listeners then (at once if it has ended).</summary>
    public class Task : Java.Lang.Object
    {
        readonly List<IOnCompleteListener> _listeners = new List<IOnCompleteListener>();

        public bool IsComplete { get; private set; }
        public bool IsCanceled { get; private set; }
        public bool IsSuccessful => IsComplete && !IsCanceled && Exception == null;
        public Java.Lang.Exception Exception { get; private set; }
        /// <summary>
        /// A failed task answers null here, while Play services' Task throws when the result of a
        /// failed task is read.
        /// </summary>
        public Java.Lang.Object Result { get; private set; }

        internal static Task FromResult(Java.Lang.Object result) => new Task().Complete(result, null);
        internal static Task FromException(Java.Lang.Exception exception) => new Task().Complete(null, exception);

        Task Complete(Java.Lang.Object result, Java.Lang.Exception exception)
        {
            (IsComplete, Result, Exception) = (true, result, exception);
            foreach (var l in _listeners.ToArray()) l.OnComplete(this);
            _listeners.Clear();
            return this;
        }

        /// <summary>
        /// A complete task calls the listener at once, on the calling thread and before this
        /// returns, where Play services posts listener calls to the main thread.
        /// </summary>
        public virtual Task AddOnCompleteListener(IOnCompleteListener listener)
        {
            if (IsComplete) listener.OnComplete(this);
            else _listeners.Add(listener);
            return this;
        }
    }
}

namespace Android.Gms.Common.Apis
{
    public sealed class Api : Java.Lang.Object
    {
        internal Api(string name) { Name = name; }
        public string Name { get; }
    }

    public abstract class GoogleApiClient : Java.Lang.Object
    {
        public sealed class Builder : Java.Lang.Object
        {
            readonly List<Api> _apis = new List<Api>();
            public Builder(Context context) { }
            public Builder AddApi(Api api) { _apis.Add(api); return this; }
            public GoogleApiClient Build() => new Client();
        }

        sealed class Client : GoogleApiClient { }
    }
}

namespace Android.Gms.Common
{
    // The app imports the namespace without naming a type of it.
    internal static class NamespaceMarker { }
}

namespace Android.Gms.SafetyNet
{
    using Android.Gms.Common.Apis;

    public sealed class SafetyNetClass : Java.Lang.Object
    {
        public static readonly Api API = new Api("SafetyNet.API");
        public static SafetyNetClient GetClient(Activity activity) => new SafetyNetClient();
        public static SafetyNetClient GetClient(Context context) => new SafetyNetClient();
    }

    /// <summary>No Play services here: nothing is attested, Verify Apps is off, no harmful app is known.</summary>
    public class SafetyNetClient : Java.Lang.Object
    {
        public virtual System.Threading.Tasks.Task<SafetyNetApiAttestationResponse> AttestAsync(byte[] nonce, string apiKey)
            => System.Threading.Tasks.Task.FromResult(new SafetyNetApiAttestationResponse(null));
        public virtual System.Threading.Tasks.Task<SafetyNetApiVerifyAppsUserResponse> EnableVerifyAppsAsync()
            => System.Threading.Tasks.Task.FromResult(new SafetyNetApiVerifyAppsUserResponse(false));
        public virtual System.Threading.Tasks.Task<SafetyNetApiHarmfulAppsResponse> ListHarmfulAppsAsync()
            => System.Threading.Tasks.Task.FromResult(new SafetyNetApiHarmfulAppsResponse());
    }

    public class SafetyNetApiAttestationResponse : Java.Lang.Object
    {
        public SafetyNetApiAttestationResponse(string jwsResult) { JwsResult = jwsResult; }
        public string JwsResult { get; }
    }

    public class SafetyNetApiVerifyAppsUserResponse : Java.Lang.Object
    {
        public SafetyNetApiVerifyAppsUserResponse(bool enabled) { IsVerifyAppsEnabled = enabled; }
        public bool IsVerifyAppsEnabled { get; }
    }

    public class SafetyNetApiHarmfulAppsResponse : Java.Lang.Object
    {
        public IList<HarmfulAppsData> HarmfulAppsList { get; } = new List<HarmfulAppsData>();
    }

    public class HarmfulAppsData : Java.Lang.Object
    {
        public string ApkPackageName { get; set; }
        public int ApkCategory { get; set; }
    }

    public static class SafetyNetApiAttestationResponseExtensions
    {
        /// <summary>The JSON payload of the JWS result: its middle part, base64url-decoded.</summary>
        public static string DecodeJwsResult(this SafetyNetApiAttestationResponse response, byte[] nonce)
        {
            var parts = response?.JwsResult?.Split('.');
            if (parts == null || parts.Length != 3) return null;
            var payload = parts[1].Replace('-', '+').Replace('_', '/');
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(payload));
        }
    }
}

namespace Android.Gms.Analytics
{
    public sealed class GoogleAnalytics : Java.Lang.Object
    {
        GoogleAnalytics() { }
        static readonly GoogleAnalytics Instance = new GoogleAnalytics();
        public static GoogleAnalytics GetInstance(Context context) => Instance;
        public Tracker NewTracker(string trackingId) => new Tracker(trackingId);
        public void SetLocalDispatchPeriod(int dispatchPeriodInSeconds) { }
    }

    /// <summary>Keeps its settings; hits are sent nowhere.</summary>
    public sealed class Tracker : Java.Lang.Object
    {
        internal Tracker(string trackingId) { }
        public string ScreenName { get; private set; }
        public void EnableExceptionReporting(bool enable) { }
        public void EnableAdvertisingIdCollection(bool enabled) { }
        public void EnableAutoActivityTracking(bool enabled) { }
        public void SetUseSecure(bool useSecure) { }
        public void SetAnonymizeIp(bool anonymize) { }
        public void SetScreenName(string screenName) => ScreenName = screenName;
        public void Send(IDictionary<string, string> parameters) { }
    }
}

namespace Android.Gms.Analytics.HitBuilders
{
    /// <summary>Builds a hit as its parameter map.</summary>
    public abstract class HitBuilder : Java.Lang.Object
    {
        readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private protected HitBuilder(string hitType) { _values["&t"] = hitType; }
        private protected void Set(string key, string value) => _values[key] = value;
        public IDictionary<string, string> Build() => new Dictionary<string, string>(_values);
    }

    public class ScreenViewBuilder : HitBuilder { public ScreenViewBuilder() : base("screenview") { } }

    public class EventBuilder : HitBuilder
    {
        public EventBuilder() : base("event") { }
        public EventBuilder SetCategory(string category) { Set("&ec", category); return this; }
        public EventBuilder SetAction(string action) { Set("&ea", action); return this; }
        public EventBuilder SetLabel(string label) { Set("&el", label); return this; }
        public EventBuilder SetValue(long value) { Set("&ev", value.ToString()); return this; }
    }

    public class ExceptionBuilder : HitBuilder
    {
        public ExceptionBuilder() : base("exception") { }
        public ExceptionBuilder SetDescription(string description) { Set("&exd", description); return this; }
        public ExceptionBuilder SetFatal(bool fatal) { Set("&exf", fatal ? "1" : "0"); return this; }
    }
}

namespace Firebase.Messaging
{
    public sealed class FirebaseMessaging : Java.Lang.Object
    {
        FirebaseMessaging() { }
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        /// <summary>There is no Firebase here: the token task fails.</summary>
        public Android.Gms.Tasks.Task GetToken()
            => Android.Gms.Tasks.Task.FromException(new Java.Lang.Exception("Firebase messaging is not available."));
    }

    public abstract class FirebaseMessagingService : Service
    {
        protected FirebaseMessagingService() { }
        protected FirebaseMessagingService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void OnNewToken(string token) { }
        public virtual void OnMessageReceived(RemoteMessage message) { }
        public override Android.OS.IBinder OnBind(Intent intent) => null;
    }

    public sealed class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(IDictionary<string, string> data) { Data = data ?? new Dictionary<string, string>(); }
        public IDictionary<string, string> Data { get; }
    }
}

namespace Xamarin.Facebook
{
    public class FacebookException : Java.Lang.RuntimeException
    {
        public FacebookException(string message) : base(message) { }
    }

    public interface IFacebookCallback : IJavaObject
    {
        void OnCancel();
        void OnError(FacebookException error);
        void OnSuccess(Java.Lang.Object result);
    }

    public interface ICallbackManager : IJavaObject
    {
        bool OnActivityResult(int requestCode, int resultCode, Intent data);
    }

    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create() => new CallbackManager();

        /// <summary>No Facebook activity ever answers here, so no result is its.</summary>
        sealed class CallbackManager : Java.Lang.Object, ICallbackManager
        {
            public bool OnActivityResult(int requestCode, int resultCode, Intent data) => false;
        }
    }
}

namespace Xamarin.Facebook.Share
{
    public sealed class SharerResult : Java.Lang.Object
    {
        public string PostId { get; set; }
    }
}

namespace Xamarin.Facebook.Share.Model
{
    public abstract class ShareContent : Java.Lang.Object
    {
        public global::Android.Net.Uri ContentUrl { get; internal set; }

        public abstract class Builder : Java.Lang.Object
        {
            internal global::Android.Net.Uri Url;
            public Builder SetContentUrl(global::Android.Net.Uri contentUrl) { Url = contentUrl; return this; }
        }
    }

    public sealed class ShareLinkContent : ShareContent
    {
        public new sealed class Builder : ShareContent.Builder
        {
            public ShareLinkContent Build() => new ShareLinkContent { ContentUrl = Url };
        }
    }
}

namespace Xamarin.Facebook.Share.Widget
{
    using Xamarin.Facebook.Share.Model;

    /// <summary>The Facebook app is not here: the dialog keeps its callback and shows nothing.</summary>
    public class ShareDialog : Java.Lang.Object
    {
        public ShareDialog(Activity activity) { }
        public bool ShouldFailOnDataError { get; set; }
        /// <summary>
        /// The callback is not kept, so none of its OnSuccess, OnError or OnCancel is ever called.
        /// </summary>
        public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback) { }
        public void Show(ShareContent content) { }
    }
}

namespace Com.Tencent.MM.Opensdk.Modelmsg
{
    using Android.Graphics;

    public interface IMediaObject : IJavaObject { }

    public class WXWebpageObject : Java.Lang.Object, IMediaObject
    {
        public string WebpageUrl { get; set; }
    }

    public class WXMediaMessage : Java.Lang.Object
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public IMediaObject TheMediaObject { get; set; }
        public byte[] ThumbData { get; set; }

        /// <summary>Keeps the thumbnail as PNG bytes; with no bitmap there is none.</summary>
        public void SetThumbImage(Bitmap bitmap)
        {
            if (bitmap == null) return;
            using var stream = new MemoryStream();
            bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
            ThumbData = stream.ToArray();
        }
    }

    public abstract class BaseReq : Java.Lang.Object
    {
        public string Transaction { get; set; }
    }

    public sealed class SendMessageToWX : Java.Lang.Object
    {

        public sealed class Req : BaseReq
        {
            public WXMediaMessage Message { get; set; }
            public int Scene { get; set; }
        }
    }
}

namespace Com.Tencent.MM.Opensdk.Openapi
{
    using Com.Tencent.MM.Opensdk.Modelmsg;

    public interface IWXAPI : IJavaObject
    {
        bool SendReq(BaseReq req);
    }

    public static class WXAPIFactory
    {
        public static IWXAPI CreateWXAPI(Context context, string appId, bool checkSignature) => new Api();

        /// <summary>WeChat is not installed here, so no request is handed over.</summary>
        sealed class Api : Java.Lang.Object, IWXAPI
        {
            public bool SendReq(BaseReq req) => false;
        }
    }
}

namespace Laerdal.FFmpeg.Android
{
    public enum Signal { Sigxcpu = 24 }

    public static class Config
    {
        public static void IgnoreSignal(Signal signal) { }
    }

    /// <summary>Runs this machine's ffmpeg program with the arguments and answers its exit code; 1 when there is none.</summary>
    public static class FFmpeg
    {
        public static int Execute(string command)
        {
            try
            {
                using var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ffmpeg", command)
                {
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                });
                process.OutputDataReceived += (_, _) => { };
                process.ErrorDataReceived += (_, _) => { };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                process.WaitForExit();
                return process.ExitCode;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return 1;
            }
        }

        public static int Execute(string[] arguments) => Execute(string.Join(" ", arguments.Select(a => a.Contains(' ') ? $"\"{a}\"" : a)));
    }
}

namespace Microcharts
{
    public class ChartEntry
    {
        public ChartEntry(float? value) { Value = value; }
        public float? Value { get; }
        public string Label { get; set; }
        public string ValueLabel { get; set; }
        public SKColor Color { get; set; } = SKColors.Black;
    }

    public enum PointMode { None, Circle, Square }
    public enum LineMode { None, Spline }

    /// <summary>A chart's entries and settings; there is no canvas here, so it is not drawn.</summary>
    public abstract class Chart
    {
        public IEnumerable<ChartEntry> Entries { get; set; } = Array.Empty<ChartEntry>();
        public float Margin { get; set; } = 20;
        public float LabelTextSize { get; set; } = 16;
        public SKColor BackgroundColor { get; set; } = SKColors.White;
        public TimeSpan AnimationDuration { get; set; } = TimeSpan.FromSeconds(1.5);
        public bool IsAnimated { get; set; } = true;
    }

    public class DonutChart : Chart
    {
        public float HoleRadius { get; set; } = 0.5f;
    }

    public class LineChart : Chart
    {
        public PointMode PointMode { get; set; } = PointMode.Circle;
        public LineMode LineMode { get; set; } = LineMode.Spline;
    }
}

namespace Microcharts.Droid
{
    public class ChartView : global::Android.Views.View
    {
        public ChartView(Context context) : base(context) { }
        public ChartView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ChartView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Setting a chart neither draws nor invalidates the view, where Microcharts' ChartView
        /// draws it.
        /// </summary>
        public Chart Chart { get; set; }
    }
}

namespace ImageViews.Photo
{
    /// <summary>
    /// PhotoView's pinch zoom and other gestures are absent; this is a plain AppCompatImageView.
    /// </summary>
    public class PhotoView : AndroidX.AppCompat.Widget.AppCompatImageView
    {
        public PhotoView(Context context) : base(context) { }
        public PhotoView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected PhotoView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

    }
}

// A namespace the app imports without naming a type of it.
namespace Xamarin.Auth { internal static class NamespaceMarker { } }
