// Stands in for the Android platform: android.os (Android.OS).
using Android.Runtime;

namespace Android.OS
{
    public interface IParcelable : IJavaObject
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, ParcelableWriteFlags flags);
    }

    public interface IParcelableCreator : IJavaObject
    {
        Java.Lang.Object CreateFromParcel(Parcel source);
        Java.Lang.Object[] NewArray(int size);
    }

    [Flags]
    public enum ParcelableWriteFlags { None = 0, ReturnValue = 1 }

    [Register("android/os/Parcel", DoNotGenerateAcw = true)]
    public sealed class Parcel : Java.Lang.Object
    {
        readonly List<object> items = new List<object>();
        int position;
        public static Parcel Obtain() => new Parcel();
        public void Recycle() { }
        public void WriteString(string val) => items.Add(val);
        public void WriteInt(int val) => items.Add(val);
        public void WriteLong(long val) => items.Add(val);
        /// <summary>
        /// Keeps a reference to the object without calling its WriteToParcel, and ReadParcelable
        /// hands back that same instance. Android instead writes the class name and the object's
        /// own flattened data.
        /// </summary>
        public void WriteParcelable(IParcelable p, ParcelableWriteFlags parcelableFlags) => items.Add(p);
        public Java.Lang.Object ReadParcelable(Java.Lang.ClassLoader loader) => items[position++] as Java.Lang.Object;
        public string ReadString() => (string)items[position++];
        public int ReadInt() => (int)items[position++];
        public long ReadLong() => (long)items[position++];
    }

    [Register("android/os/BaseBundle", DoNotGenerateAcw = true)]
    public class BaseBundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> map = new Dictionary<string, object>();
        public BaseBundle() { }
        protected BaseBundle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal T Read<T>(string key, T def) => key != null && map.TryGetValue(key, out var v) && v is T t ? t : def;
        public void Put(string key, object value) => map[key] = value;

        public virtual int Size() => map.Count;
        public virtual bool IsEmpty => map.Count == 0;
        public virtual bool ContainsKey(string key) => map.ContainsKey(key);
        public virtual void Remove(string key) => map.Remove(key);
        public virtual void Clear() => map.Clear();
        public virtual Java.Lang.Object Get(string key) => Read<object>(key, null) switch
        {
            null => null,
            Java.Lang.Object o => o,
            string s => new Java.Lang.String(s),
            bool b => b,
            int i => i,
            long l => l,
            float f => f,
            double d => d,
            var other => new JavaObjectWrapper(other),
        };
        public virtual void PutString(string key, string value) => map[key] = value;
        public virtual void PutBoolean(string key, bool value) => map[key] = value;
        public virtual void PutInt(string key, int value) => map[key] = value;
        public virtual void PutLong(string key, long value) => map[key] = value;
        public virtual void PutDouble(string key, double value) => map[key] = value;
        public virtual void PutStringArray(string key, string[] value) => map[key] = value;
        public virtual string GetString(string key) => Read<string>(key, null);
        public virtual string GetString(string key, string defaultValue) => Read(key, defaultValue);
        public virtual bool GetBoolean(string key) => Read(key, false);
        public virtual bool GetBoolean(string key, bool defaultValue) => Read(key, defaultValue);
        public virtual int GetInt(string key) => Read(key, 0);
        public virtual int GetInt(string key, int defaultValue) => Read(key, defaultValue);
        public virtual long GetLong(string key) => Read(key, 0L);
        public virtual long GetLong(string key, long defaultValue) => Read(key, defaultValue);
        public virtual double GetDouble(string key) => Read(key, 0d);
        public virtual double GetDouble(string key, double defaultValue) => Read(key, defaultValue);
        public virtual string[] GetStringArray(string key) => Read<string[]>(key, null);
    }

    /// <summary>Wraps a plain managed value (or an array) where a Java object is asked for.</summary>
    public sealed class JavaObjectWrapper : Java.Lang.Object
    {
        public JavaObjectWrapper(object value) { Value = value; }
        public object Value { get; }
        public override string ToString() => Value?.ToString();
    }

    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed partial class Bundle : BaseBundle, IParcelable
    {
        public static readonly Bundle Empty = new Bundle();
        public Bundle() { }
        public Bundle(Bundle b) { if (b != null) PutAll(b); }
        public Bundle(int capacity) { }
        public Bundle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void PutAll(Bundle bundle) { foreach (var kv in bundle.map) map[kv.Key] = kv.Value; }
        public void PutFloat(string key, float value) => map[key] = value;
        public void PutBundle(string key, Bundle value) => map[key] = value;
        public void PutParcelable(string key, IParcelable value) => map[key] = value;
        public void PutParcelableArray(string key, IParcelable[] value) => map[key] = value;
        public void PutParcelableArrayList(string key, IList<IParcelable> value) => map[key] = value;
        public void PutSerializable(string key, Java.IO.ISerializable value) => map[key] = value;
        public void PutCharSequence(string key, Java.Lang.ICharSequence value) => map[key] = value;
        public void PutStringArrayList(string key, IList<string> value) => map[key] = value;
        public float GetFloat(string key) => Read(key, 0f);
        public float GetFloat(string key, float defaultValue) => Read(key, defaultValue);
        public Bundle GetBundle(string key) => Read<Bundle>(key, null);
        public Java.Lang.Object GetParcelable(string key) => Read<object>(key, null) as Java.Lang.Object;
        public IParcelable[] GetParcelableArray(string key) => Read<IParcelable[]>(key, null);
        public IList<IParcelable> GetParcelableArrayList(string key) => Read<IList<IParcelable>>(key, null);
        public Java.IO.ISerializable GetSerializable(string key) => Read<Java.IO.ISerializable>(key, null);
        public Java.Lang.ICharSequence GetCharSequence(string key) => Read<Java.Lang.ICharSequence>(key, null);
        public IList<string> GetStringArrayList(string key) => Read<IList<string>>(key, null);
        public int[] GetIntArray(string key) => Read<int[]>(key, null);
        public int DescribeContents() => 0;
        /// <summary>
        /// Writes nothing, so a Bundle written to a parcel here cannot be read back. Android
        /// flattens every entry into the parcel.
        /// </summary>
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) { }
        public override string ToString() => "Bundle[" + string.Join(", ", map.Select(kv => kv.Key + "=" + kv.Value)) + "]";
    }

    [Register("android/os/PersistableBundle", DoNotGenerateAcw = true)]
    public sealed class PersistableBundle : BaseBundle
    {
    }

    [Register("android/os/Looper", DoNotGenerateAcw = true)]
    public sealed class Looper : Java.Lang.Object
    {
        static readonly Looper main = new Looper(null);
        [ThreadStatic] static Looper current;
        internal readonly System.Threading.SynchronizationContext Context;
        Looper(System.Threading.SynchronizationContext context) { Context = context; }

        /// <summary>The main looper runs its work on the synchronization context a host gives it, else on the thread pool.</summary>
        public static System.Threading.SynchronizationContext MainContext { get; set; }
        public static int MainThreadId { get; set; } = -1;
        public static Looper MainLooper => main;
        public static Looper MyLooper() => current ?? (System.Environment.CurrentManagedThreadId == MainThreadId ? main : null);
        /// <summary>
        /// A second call on the same thread keeps the existing looper. Android's Looper.prepare
        /// throws when the thread already has one.
        /// </summary>
        public static void Prepare() => current ??= new Looper(System.Threading.SynchronizationContext.Current);
        /// <summary>
        /// Each read gives a new Thread object. Android returns the thread the looper runs on.
        /// </summary>
        public Java.Lang.Thread Thread => new Java.Lang.Thread();

        internal void Post(Action action)
        {
            var ctx = this == main ? MainContext : Context;
            if (ctx != null) ctx.Post(_ => action(), null);
            else ThreadPool.QueueUserWorkItem(_ => action());
        }
    }

    [Register("android/os/Handler", DoNotGenerateAcw = true)]
    public partial class Handler : Java.Lang.Object
    {
        readonly Looper looper;
        readonly Action<Message> callback;
        readonly HashSet<object> cancelled = new HashSet<object>();
        int generation;

        /// <summary>
        /// A thread with no looper falls back to the main looper. On Android this constructor
        /// throws on such a thread.
        /// </summary>
        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper) { }
        public Handler(Looper looper) { this.looper = looper ?? Looper.MainLooper; }
        public Handler(Action<Message> handler) : this() { callback = handler; }
        /// <summary>
        /// The callback's boolean result is ignored, and a subclass that overrides HandleMessage
        /// never reaches the callback. Android's dispatch tries the callback first and calls
        /// HandleMessage only when the callback returns false.
        /// </summary>
        public Handler(Looper looper, ICallback callback) : this(looper) { if (callback != null) this.callback = m => callback.HandleMessage(m); }
        protected Handler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { looper = Looper.MainLooper; }

        public Looper Looper => looper;

        public interface ICallback : IJavaObject
        {
            bool HandleMessage(Message msg);
        }

        public virtual void HandleMessage(Message msg) => callback?.Invoke(msg);
        public virtual void DispatchMessage(Message msg) { if (msg.Callback != null) msg.Callback.Run(); else HandleMessage(msg); }

        void Schedule(object token, long delayMillis, Action action)
        {
            int gen;
            lock (cancelled) gen = generation;
            bool Live() { lock (cancelled) return gen == generation && (token == null || !cancelled.Contains(token)); }
            if (delayMillis <= 0)
                looper.Post(() => { if (Live()) action(); });
            else
                Task.Delay(TimeSpan.FromMilliseconds(delayMillis)).ContinueWith(_ => looper.Post(() => { if (Live()) action(); }));
        }

        public bool Post(Action action) { Schedule(action, 0, action); return true; }
        public bool Post(Java.Lang.IRunnable r) { Schedule(r, 0, r.Run); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Schedule(action, delayMillis, action); return true; }
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) { Schedule(r, delayMillis, r.Run); return true; }
        /// <summary>
        /// The token stays in the cancelled set for good, so any later Post or PostDelayed of the
        /// same action or runnable never runs either. On Android, removal only drops posts already
        /// queued. RemoveMessages below does the same for every later message with that What.
        /// </summary>
        public void RemoveCallbacks(Action action) { lock (cancelled) cancelled.Add(action); }
        public void RemoveCallbacks(Java.Lang.IRunnable r) { lock (cancelled) cancelled.Add(r); }
        public void RemoveMessages(int what) { lock (cancelled) cancelled.Add(what); }
        public bool SendMessage(Message msg) { msg.Target = this; Schedule(msg.What, 0, () => DispatchMessage(msg)); return true; }
        public bool SendMessageDelayed(Message msg, long delayMillis) { msg.Target = this; Schedule(msg.What, delayMillis, () => DispatchMessage(msg)); return true; }
        public Message ObtainMessage() => new Message { Target = this };
        public Message ObtainMessage(int what) => new Message { What = what, Target = this };
        public Message ObtainMessage(int what, Java.Lang.Object obj) => new Message { What = what, Obj = obj, Target = this };
    }

    [Register("android/os/Message", DoNotGenerateAcw = true)]
    public sealed class Message : Java.Lang.Object
    {
        public int What { get; set; }
        public Java.Lang.Object Obj { get; set; }
        public Bundle Data { get; set; }
        public Handler Target { get; set; }
        public Java.Lang.IRunnable Callback { get; set; }
        public static Message Obtain() => new Message();
        public static Message Obtain(Handler h, int what) => new Message { Target = h, What = what };
    }

    [Flags] public enum WakeLockFlags { Partial = 1, ScreenDim = 6, ScreenBright = 10, Full = 26 }

    public enum BuildVersionCodes
    {
        Base = 1, IceCreamSandwich = 14, Kitkat = 19, KitkatWatch = 20, Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31, SV2 = 32, Tiramisu = 33, UpsideDownCake = 34,
        CurDevelopment = 10000,
    }

    public static partial class Build
    {
        public static string Brand { get; set; } = "generic";
        public static string Model { get; set; } = "stand-in";
        public static string Device { get; set; } = "generic";
        public static string Product { get; set; } = "generic";
        public static string Hardware { get; set; } = "generic";
        public static string Fingerprint { get; set; } = "generic/stand-in";
        public static string Board { get; set; } = "generic";
        public static string Host { get; set; } = "localhost";
        public static string Id { get; set; } = "standin";
        public static string Tags { get; set; } = "release-keys";
        public static string Type { get; set; } = "user";
        public static string Display { get; set; } = "stand-in";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.UpsideDownCake;
            public static string Release { get; set; } = "14";
        }
    }

    [Register("android/os/Environment", DoNotGenerateAcw = true)]
    public class Environment : Java.Lang.Object
    {
        public const string MediaMounted = "mounted";
        public static string DirectoryDownloads = "Download";
        public static string DirectoryMovies = "Movies";
        public static string DirectoryPictures = "Pictures";
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(ExternalStorageDirectory, type);
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Path.Combine(Android.Content.ContextWrapper.DataDirectory, "sdcard"));
        public static Java.IO.File DataDirectory => new Java.IO.File(Android.Content.ContextWrapper.DataDirectory);
    }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;
        /// <summary>
        /// Does nothing. On Android, calling this with the app's own pid ends the process.
        /// </summary>
        public static void KillProcess(int pid) { }
    }

    [Register("android/os/CancellationSignal", DoNotGenerateAcw = true)]
    public sealed class CancellationSignal : Java.Lang.Object
    {
        IOnCancelListener listener;
        public bool IsCanceled { get; private set; }
        public void Cancel() { if (IsCanceled) return; IsCanceled = true; listener?.OnCancel(); }
        /// <summary>Told once of the cancellation (at once if it already happened).</summary>
        public void SetOnCancelListener(IOnCancelListener listener) { this.listener = listener; if (IsCanceled) listener?.OnCancel(); }
        public interface IOnCancelListener : IJavaObject { void OnCancel(); }
    }

    [Register("android/os/CountDownTimer", DoNotGenerateAcw = true)]
    public abstract class CountDownTimer : Java.Lang.Object
    {
        readonly long millisInFuture, interval;
        CancellationTokenSource cts;
        protected CountDownTimer(long millisInFuture, long countDownInterval) { this.millisInFuture = millisInFuture; interval = countDownInterval; }
        public abstract void OnFinish();
        public abstract void OnTick(long millisUntilFinished);
        public void Cancel() => cts?.Cancel();
        public CountDownTimer Start()
        {
            cts?.Cancel();
            var token = (cts = new CancellationTokenSource()).Token;
            var end = DateTime.UtcNow.AddMilliseconds(millisInFuture);
            Task.Run(async () =>
            {
                while (!token.IsCancellationRequested)
                {
                    var left = (long)(end - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0) { Looper.MainLooper.Post(() => { if (!token.IsCancellationRequested) OnFinish(); }); return; }
                    Looper.MainLooper.Post(() => { if (!token.IsCancellationRequested) OnTick(left); });
                    await Task.Delay((int)Math.Max(1, Math.Min(interval, left)));
                }
            });
            return this;
        }
    }
}

namespace Android.OS
{
    public interface IBinder : IJavaObject { }

    [Register("android/os/Binder", DoNotGenerateAcw = true)]
    public class Binder : Java.Lang.Object, IBinder
    {
    }

    // The device's vibrator: it keeps how long it was last asked to vibrate.
    [Register("android/os/Vibrator", DoNotGenerateAcw = true)]
    public class Vibrator : Java.Lang.Object
    {
        public long LastVibration { get; private set; }
        public virtual void Vibrate(long milliseconds) => LastVibration = milliseconds;
    }
}
