// Stands in for the Android platform: android.content (Android.Content).
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract partial class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string AudioService = "audio";
        public const string InputMethodService = "input_method";
        public const string KeyguardService = "keyguard";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";
        public const string DownloadService = "download";
        public const string SearchService = "search";
        public const string VibratorService = "vibrator";

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract Context ApplicationContext { get; }
        public abstract Res.Resources Resources { get; }
        public abstract string PackageName { get; }
        public abstract PM.PackageManager PackageManager { get; }
        public abstract ContentResolver ContentResolver { get; }
        public abstract Res.Resources.Theme Theme { get; }
        public abstract Java.IO.File CacheDir { get; }
        public abstract Java.IO.File FilesDir { get; }
        public abstract Java.IO.File ExternalCacheDir { get; }
        public abstract Java.IO.File GetExternalFilesDir(string type);
        public abstract Java.IO.File GetDir(string name, FileCreationMode mode);
        public abstract Res.AssetManager Assets { get; }
        public abstract Java.Lang.Object GetSystemService(string name);
        /// <summary>
        /// Only the NotificationManager class maps to a service; every other class gives null,
        /// unlike Android, which maps each system service class.
        /// </summary>
        public Java.Lang.Object GetSystemService(Java.Lang.Class serviceClass) => serviceClass?.ManagedType == typeof(Android.App.NotificationManager) ? GetSystemService(NotificationService) : null;
        public abstract void StartActivity(Intent intent);
        public abstract void StartActivity(Intent intent, Bundle options);
        public abstract ComponentName StartService(Intent service);
        public abstract ComponentName StartForegroundService(Intent service);
        public abstract bool StopService(Intent service);
        public abstract void SendBroadcast(Intent intent);
        public abstract Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter);
        public abstract void UnregisterReceiver(BroadcastReceiver receiver);
        public abstract ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode);
        public abstract PM.Permission CheckSelfPermission(string permission);
        public abstract Res.ApplicationInfo ApplicationInfo { get; }

        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);
        public Java.Lang.ICharSequence GetText(int resId) => Resources.GetText(resId);
        public Android.Graphics.Color GetColor(int id) => Resources.GetColor(id, Theme);
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => Resources.GetDrawable(id, Theme);
        public Res.ColorStateList GetColorStateList(int id) => Resources.GetColorStateList(id, Theme);
        /// <summary>
        /// These overloads ignore attrs, style and resid and return an empty TypedArray, unlike
        /// Android, which resolves the attributes against the theme.
        /// </summary>
        public Res.TypedArray ObtainStyledAttributes(int[] attrs) => new Res.TypedArray();
        public Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs) => new Res.TypedArray();
        public Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new Res.TypedArray();
        public Res.TypedArray ObtainStyledAttributes(int resid, int[] attrs) => new Res.TypedArray();
    }

    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public partial class ContextWrapper : Context
    {
        Context baseContext;
        readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        static readonly Dictionary<string, ISharedPreferences> preferences = new Dictionary<string, ISharedPreferences>();
        Res.Resources resources;
        Res.Resources.Theme theme;

        public ContextWrapper(Context @base) { baseContext = @base; }
        protected ContextWrapper() { }
        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The intents handed to StartActivity, StartService and SendBroadcast, in order; a host runner acts on them.</summary>
        public static readonly List<Intent> StartedIntents = new List<Intent>();
        public static readonly List<Intent> Broadcasts = new List<Intent>();
        public static string DataDirectory = Path.Combine(Path.GetTempPath(), "android-standin");
        /// <summary>The permissions the user allowed (a host answers the app's requests); the others are denied.</summary>
        public static readonly HashSet<string> GrantedPermissions = new HashSet<string>();

        public virtual Context BaseContext => baseContext;

        public override Context ApplicationContext => baseContext?.ApplicationContext ?? Android.App.Application.Context ?? this;
        public override Res.Resources Resources => baseContext?.Resources ?? (resources ??= new Res.Resources());
        public override string PackageName => baseContext?.PackageName ?? Android.App.Application.DefaultPackageName;
        public override PM.PackageManager PackageManager => baseContext?.PackageManager ?? PM.PackageManager.Default;
        public override ContentResolver ContentResolver => baseContext?.ContentResolver ?? ContentResolver.Default;
        public override Res.Resources.Theme Theme => baseContext?.Theme ?? (theme ??= Resources.NewTheme());
        /// <summary>
        /// The resid is ignored and the theme does not change, unlike Android.
        /// </summary>
        public virtual void SetTheme(int resid) { }
        public override Java.IO.File CacheDir => baseContext?.CacheDir ?? Dir("cache");
        public override Java.IO.File FilesDir => baseContext?.FilesDir ?? Dir("files");
        public override Java.IO.File ExternalCacheDir => baseContext?.ExternalCacheDir ?? Dir("external-cache");
        public override Java.IO.File GetExternalFilesDir(string type) => baseContext?.GetExternalFilesDir(type) ?? Dir(Path.Combine("external-files", type ?? ""));
        public override Java.IO.File GetDir(string name, FileCreationMode mode) => baseContext?.GetDir(name, mode) ?? Dir("app_" + name);
        public override Res.AssetManager Assets => baseContext?.Assets ?? Res.AssetManager.Default;
        public override Res.ApplicationInfo ApplicationInfo => baseContext?.ApplicationInfo ?? Res.ApplicationInfo.Default;

        static Java.IO.File Dir(string name)
        {
            var path = Path.Combine(DataDirectory, name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public override Java.Lang.Object GetSystemService(string name)
        {
            if (baseContext != null)
                return baseContext.GetSystemService(name);
            lock (services)
            {
                if (!services.TryGetValue(name, out var service))
                    services[name] = service = SystemServices.Create(name, this);
                return service;
            }
        }

        /// <summary>
        /// The intent is only recorded, and ActivityNotFoundException is never thrown, unlike
        /// Android, which launches the activity.
        /// </summary>
        public override void StartActivity(Intent intent) { lock (StartedIntents) StartedIntents.Add(intent); }
        public override void StartActivity(Intent intent, Bundle options) => StartActivity(intent);
        /// <summary>
        /// The intent is only recorded, and its Component is returned, which is null for an
        /// implicit intent; Android starts the service.
        /// </summary>
        public override ComponentName StartService(Intent service) { lock (StartedIntents) StartedIntents.Add(service); return service?.Component; }
        public override ComponentName StartForegroundService(Intent service) => StartService(service);
        /// <summary>
        /// Nothing is stopped and the result is always false, unlike Android, which returns true
        /// when a running service was stopped.
        /// </summary>
        public override bool StopService(Intent service) => false;
        /// <summary>
        /// Receivers run synchronously on the caller's thread before this returns, unlike Android,
        /// which delivers broadcasts asynchronously on the main thread.
        /// </summary>
        public override void SendBroadcast(Intent intent) { lock (Broadcasts) Broadcasts.Add(intent); BroadcastReceiver.Deliver(this, intent); }
        public override Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { BroadcastReceiver.Register(receiver, filter); return null; }
        public override void UnregisterReceiver(BroadcastReceiver receiver) => BroadcastReceiver.Unregister(receiver);
        /// <summary>
        /// Every permission not in GrantedPermissions is denied, including normal permissions that
        /// Android grants at install.
        /// </summary>
        public override PM.Permission CheckSelfPermission(string permission) { lock (GrantedPermissions) return GrantedPermissions.Contains(permission) ? PM.Permission.Granted : PM.Permission.Denied; }
        public virtual void GrantUriPermission(string toPackage, Android.Net.Uri uri, ActivityFlags modeFlags) { }
        public virtual void RevokeUriPermission(Android.Net.Uri uri, ActivityFlags modeFlags) { }

        public override ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            lock (preferences)
            {
                if (!preferences.TryGetValue(name ?? "", out var p))
                    preferences[name ?? ""] = p = new SharedPreferences();
                return p;
            }
        }
    }

    /// <summary>What GetSystemService hands back for each name; hosts may add their own.</summary>
    public static class SystemServices
    {
        public static readonly Dictionary<string, Func<Context, Java.Lang.Object>> Factories = new Dictionary<string, Func<Context, Java.Lang.Object>>();

        internal static Java.Lang.Object Create(string name, Context context)
        {
            if (Factories.TryGetValue(name, out var f))
                return f(context);
            // AudioService has no case here, so it gives null unless a factory is added, unlike
            // Android, which returns an AudioManager.
            switch (name)
            {
                case Context.LayoutInflaterService: return new Android.Views.LayoutInflater(context);
                case Context.NotificationService: return Android.App.NotificationManager.FromContext(context);
                case Context.SearchService: return new Android.App.SearchManager();
                case Context.InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
                case Context.DownloadService: return new Android.App.DownloadManager();
                case Context.KeyguardService: return new Android.App.KeyguardManager();
                case Context.ActivityService: return new Android.App.ActivityManager(context);
                case Context.VibratorService: return new Android.OS.Vibrator();
                default: return null;
            }
        }
    }

    public enum FileCreationMode { Private = 0, Append = 32768, WorldReadable = 1, WorldWriteable = 2, MultiProcess = 4 }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000,
        ClearTask = 0x00008000,
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
        NoHistory = 0x40000000,
        ReorderToFront = 0x00020000,
        NoAnimation = 0x00010000,
        ClearWhenTaskReset = 0x00080000,
        NewDocument = 0x00080000,
        ExcludeFromRecents = 0x00800000,
        GrantReadUriPermission = 1,
        GrantWriteUriPermission = 2,
        BroughtToFront = 0x00400000,
        MultipleTask = 0x08000000,
        PreviousIsTop = 0x01000000,
        ResetTaskIfNeeded = 0x00200000,
    }

    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public partial class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraAllowMultiple = "android.intent.extra.ALLOW_MULTIPLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraReferrer = "android.intent.extra.REFERRER";
        public const string ActionSearch = "android.intent.action.SEARCH";

        readonly List<string> categories = new List<string>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }
        public Intent(Context packageContext, Java.Lang.Class cls) { Component = new ComponentName(packageContext?.PackageName, cls?.Name); }
        public Intent(string action, Android.Net.Uri uri, Context packageContext, Type type) : this(packageContext, type) { Action = action; Data = uri; }
        public Intent(Intent o)
        {
            if (o == null) return;
            Action = o.Action; Data = o.Data; Type = o.Type; Flags = o.Flags; Component = o.Component; Package = o.Package;
            categories.AddRange(o.categories);
            if (o.Extras != null) Extras = new Bundle(o.Extras);
        }
        protected Intent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual string Action { get; set; }
        public virtual Android.Net.Uri Data { get; set; }
        public virtual string Type { get; set; }
        public virtual ActivityFlags Flags { get; set; }
        public virtual ComponentName Component { get; set; }
        public virtual string Package { get; set; }
        public virtual Bundle Extras { get; private set; }
        public virtual ClipData ClipData { get; set; }
        /// <summary>
        /// With no categories this gives an empty collection, unlike Android, whose getCategories
        /// returns null.
        /// </summary>
        public virtual ICollection<string> Categories => categories;

        Bundle E => Extras ??= new Bundle();

        public virtual Intent SetAction(string action) { Action = action; return this; }
        public virtual Intent SetType(string type) { Type = type; return this; }
        public virtual Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public virtual Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public virtual Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public virtual Intent SetPackage(string packageName) { Package = packageName; return this; }
        public virtual Intent SetClassName(string packageName, string className) { Component = new ComponentName(packageName, className); return this; }
        public virtual Intent SetClassName(Context packageContext, string className) { Component = new ComponentName(packageContext?.PackageName, className); return this; }
        /// <summary>
        /// A category added twice is kept twice, unlike Android, which keeps categories in a set.
        /// </summary>
        public virtual Intent AddCategory(string category) { categories.Add(category); return this; }
        public virtual Intent PutExtras(Bundle extras) { if (extras != null) E.PutAll(extras); return this; }
        public virtual Intent PutExtra(string name, string value) { E.PutString(name, value); return this; }
        public virtual Intent PutExtra(string name, bool value) { E.PutBoolean(name, value); return this; }
        public virtual Intent PutExtra(string name, int value) { E.PutInt(name, value); return this; }
        public virtual Intent PutExtra(string name, long value) { E.PutLong(name, value); return this; }
        public virtual Intent PutExtra(string name, double value) { E.PutDouble(name, value); return this; }
        public virtual Intent PutExtra(string name, float value) { E.PutFloat(name, value); return this; }
        public virtual Intent PutExtra(string name, string[] value) { E.PutStringArray(name, value); return this; }
        public virtual Intent PutExtra(string name, int[] value) { E.Put(name, value); return this; }
        public virtual Intent PutExtra(string name, Bundle value) { E.PutBundle(name, value); return this; }
        public virtual Intent PutExtra(string name, IParcelable value) { E.PutParcelable(name, value); return this; }
        public virtual Intent PutExtra(string name, IParcelable[] value) { E.PutParcelableArray(name, value); return this; }
        public virtual Intent PutExtra(string name, Java.IO.ISerializable value) { E.PutSerializable(name, value); return this; }
        public virtual Intent PutExtra(string name, Java.Lang.ICharSequence value) { E.PutCharSequence(name, value); return this; }
        public virtual Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) { E.PutParcelableArrayList(name, value); return this; }
        public virtual string GetStringExtra(string name) => Extras?.GetString(name);
        public virtual bool GetBooleanExtra(string name, bool defaultValue) => Extras == null ? defaultValue : Extras.GetBoolean(name, defaultValue);
        public virtual int GetIntExtra(string name, int defaultValue) => Extras == null ? defaultValue : Extras.GetInt(name, defaultValue);
        public virtual long GetLongExtra(string name, long defaultValue) => Extras == null ? defaultValue : Extras.GetLong(name, defaultValue);
        public virtual IList<IParcelable> GetParcelableArrayListExtra(string name) => Extras?.GetParcelableArrayList(name);
        public virtual Java.Lang.Object GetParcelableExtra(string name) => Extras?.GetParcelable(name);
        /// <summary>
        /// The package manager is ignored and the explicit Component is returned; an implicit
        /// intent gives null, unlike Android, which resolves it to a matching activity.
        /// </summary>
        public virtual ComponentName ResolveActivity(PM.PackageManager pm) => Component;

        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);
        public static Intent CreateChooser(Intent target, Java.Lang.ICharSequence title) => CreateChooser(target, title?.ToString());
        public static Intent CreateChooser(Intent target, string title, IntentSender sender) => CreateChooser(target, title);
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public int DescribeContents() => 0;
        /// <summary>
        /// Nothing is written, unlike Android, which writes the whole intent to the parcel.
        /// </summary>
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) { }
        public override string ToString() => $"Intent {{ act={Action} dat={Data} cmp={Component} }}";
    }

    [Register("android/content/ComponentName", DoNotGenerateAcw = true)]
    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context pkg, string cls) : this(pkg?.PackageName, cls) { }
        public ComponentName(Context pkg, Type cls) : this(pkg?.PackageName, cls?.FullName) { ManagedType = cls; }
        public ComponentName(Context pkg, Java.Lang.Class cls) : this(pkg?.PackageName, cls?.Name) { ManagedType = cls?.ManagedType; }
        public string PackageName { get; }
        public string ClassName { get; }
        public Type ManagedType { get; }
        public string FlattenToString() => PackageName + "/" + ClassName;
        public override string ToString() => "ComponentInfo{" + FlattenToString() + "}";
    }

    [Register("android/content/IntentSender", DoNotGenerateAcw = true)]
    public sealed class IntentSender : Java.Lang.Object
    {
    }

    [Register("android/content/IntentFilter", DoNotGenerateAcw = true)]
    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { actions.Add(action); }
        public virtual void AddAction(string action) => actions.Add(action);
        public virtual void AddCategory(string category) { }
        public virtual bool HasAction(string action) => actions.Contains(action);
        public virtual int Priority { get; set; }
    }

    [Register("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        static readonly List<(BroadcastReceiver receiver, IntentFilter filter)> registered = new List<(BroadcastReceiver, IntentFilter)>();
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract void OnReceive(Context context, Intent intent);
        public int ResultCode { get; set; }

        internal static void Register(BroadcastReceiver receiver, IntentFilter filter) { lock (registered) registered.Add((receiver, filter)); }
        internal static void Unregister(BroadcastReceiver receiver) { lock (registered) registered.RemoveAll(r => r.receiver == receiver); }
        internal static void Deliver(Context context, Intent intent)
        {
            List<BroadcastReceiver> targets;
            // Only the action is matched; filter categories, data and Priority play no part, and
            // receivers run in registration order. A null filter matches every broadcast.
            lock (registered) targets = registered.Where(r => r.filter == null || r.filter.HasAction(intent?.Action)).Select(r => r.receiver).ToList();
            foreach (var r in targets)
                r.OnReceive(context, intent);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
    }

    [Register("android/content/ContentResolver", DoNotGenerateAcw = true)]
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Default = new ContentResolver();
        // A media address (content://media/...) names a file of the device's media store.
        static string PathOf(Android.Net.Uri uri) => Android.Provider.MediaStore.Store.Holds(uri) ? Android.Provider.MediaStore.Store.PathOf(uri) : uri?.Path;
        public virtual Stream OpenInputStream(Android.Net.Uri uri)
        {
            var path = PathOf(uri);
            // A missing file gives null here, unlike Android, which throws FileNotFoundException.
            return path != null && File.Exists(path) ? File.OpenRead(path) : null;
        }
        public virtual Stream OpenOutputStream(Android.Net.Uri uri)
        {
            var path = PathOf(uri);
            return path == null ? null : File.Create(path);
        }
        /// <summary>Mode "r" opens for reading, as Android does: the file is not emptied.</summary>
        public virtual Stream OpenOutputStream(Android.Net.Uri uri, string mode) => mode == "r" ? OpenInputStream(uri) : OpenOutputStream(uri);
        public virtual string GetType(Android.Net.Uri uri) => Android.Provider.MediaStore.Store.Holds(uri) ? Android.Provider.MediaStore.Store.TypeOf(uri) : null;
        /// <summary>The device's media store answers for media addresses; other providers answer nothing.</summary>
        public virtual Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) =>
            Android.Provider.MediaStore.Store.Holds(uri) ? Android.Provider.MediaStore.Store.Query(uri, projection, selection, selectionArgs) : null;
        /// <summary>
        /// Insert and Delete change nothing here, unlike Android, which passes them to the
        /// provider.
        /// </summary>
        public virtual Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values) => null;
        public virtual int Delete(Android.Net.Uri url, string where, string[] selectionArgs) => 0;
        public virtual void NotifyChange(Android.Net.Uri uri, Android.Database.ContentObserver observer) { }
    }

    [Register("android/content/ActivityNotFoundException", DoNotGenerateAcw = true)]
    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException() { }
        public ActivityNotFoundException(string name) : base(name) { }
    }

    public static class ContentUris
    {
        public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id) => Android.Net.Uri.Parse(contentUri.ToString().TrimEnd('/') + "/" + id);
    }

    [Register("android/content/ContentValues", DoNotGenerateAcw = true)]
    public sealed class ContentValues : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void Put(string key, string value) => values[key] = value;
        public void Put(string key, int value) => values[key] = value;
        public void Put(string key, long value) => values[key] = value;
        public void Put(string key, bool value) => values[key] = value;
    }

    public interface ISharedPreferences : IJavaObject
    {
        IDictionary<string, object> All { get; }
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        string GetString(string key, string defValue);
        ICollection<string> GetStringSet(string key, ICollection<string> defValues);
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        void Apply();
        ISharedPreferencesEditor Clear();
        bool Commit();
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
        ISharedPreferencesEditor Remove(string key);
    }

    /// <summary>Preferences kept in memory for the life of the process.</summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public IDictionary<string, object> All { get { lock (values) return new Dictionary<string, object>(values); } }
        public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
        public ISharedPreferencesEditor Edit() => new Editor(this);
        /// <summary>
        /// A stored value of another type gives the default here, unlike Android, which throws
        /// ClassCastException.
        /// </summary>
        T Get<T>(string key, T def) { lock (values) return values.TryGetValue(key, out var v) && v is T t ? t : def; }
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public float GetFloat(string key, float defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);
        public ICollection<string> GetStringSet(string key, ICollection<string> defValues) => Get(key, defValues);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences owner;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            readonly HashSet<string> removed = new HashSet<string>();
            bool clear;
            public Editor(SharedPreferences owner) { this.owner = owner; }
            ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; removed.Remove(key); return this; }
            public void Apply() => Commit();
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            public bool Commit()
            {
                lock (owner.values)
                {
                    if (clear) owner.values.Clear();
                    foreach (var k in removed) owner.values.Remove(k);
                    foreach (var kv in changes) owner.values[kv.Key] = kv.Value;
                }
                return true;
            }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            /// <summary>
            /// A null value is stored as an entry, so Contains is true while GetString returns the
            /// default; Android removes the key instead.
            /// </summary>
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, values?.ToList());
            public ISharedPreferencesEditor Remove(string key) { changes.Remove(key); removed.Add(key); return this; }
        }
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnShowListener : IJavaObject
    {
        void OnShow(IDialogInterface dialog);
    }

    public interface IServiceConnection : IJavaObject
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }

    public interface IDialogInterfaceOnClickListener : IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    [Register("android/content/ClipData", DoNotGenerateAcw = true)]
    public sealed class ClipData : Java.Lang.Object
    {
        readonly List<Item> items = new List<Item>();
        public ClipData(string label, string[] mimeTypes, Item item) { Label = label; items.Add(item); }
        public void AddItem(Item item) => items.Add(item);
        public string Label { get; }
        public int ItemCount => items.Count;
        public Item GetItemAt(int index) => items[index];

        public sealed class Item : Java.Lang.Object
        {
            public Item(string text) { Text = text; }
            public Item(Android.Net.Uri uri) { Uri = uri; }
            public string Text { get; }
            public Android.Net.Uri Uri { get; }
            public Java.Lang.ICharSequence TextFormatted => Text == null ? null : new Java.Lang.String(Text);
        }
    }
}
