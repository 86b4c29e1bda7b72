// Stands in for the Android platform: android.app (Android.App). The life-cycle methods are virtual
// so that a host runner can drive them; StartActivity records its intent for that runner.
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public partial class Application : ContextWrapper
    {
        internal const string DefaultPackageName = "com.standin.app";
        static Context context;

        public Application() { context ??= this; }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { context ??= this; }

        /// <summary>The application's context: the first Application made in this process.</summary>
        public static Context Context { get => context; set => context = value; }
        /// <summary>The main thread's synchronization context: what it is given runs on the main looper.</summary>
        public static System.Threading.SynchronizationContext SynchronizationContext { get; } = new MainLooperSynchronizationContext();

        sealed class MainLooperSynchronizationContext : System.Threading.SynchronizationContext
        {
            public override void Post(System.Threading.SendOrPostCallback d, object state) => Looper.MainLooper.Post(() => d(state));
        }

        public override Context ApplicationContext => this;

        public virtual void OnCreate() { }
        public virtual void OnLowMemory() { }
        public virtual void OnTrimMemory(TrimMemory level) { }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }

        readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks>();
        public virtual void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => lifecycleCallbacks.Add(callback);
        internal IEnumerable<IActivityLifecycleCallbacks> LifecycleCallbacks => lifecycleCallbacks.ToList();

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public enum TrimMemory { Complete = 80, Moderate = 60, Background = 40, UiHidden = 20, RunningCritical = 15, RunningLow = 10, RunningModerate = 5 }

    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public partial class Activity : ContextThemeWrapper
    {
        readonly Dictionary<int, View> views = new Dictionary<int, View>();
        View content;
        Window window;

        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Intent Intent { get; set; } = new Intent();
        public virtual ComponentName ComponentName => new ComponentName(this, GetType());
        public virtual Window Window => window ??= new Window(this);
        public virtual IWindowManager WindowManager => Window.WindowManager;
        public virtual Application Application => Application.Context as Application;
        public virtual bool IsFinishing { get; private set; }
        public virtual bool IsDestroyed { get; private set; }
        public virtual Result ResultCode { get; private set; }
        public virtual Intent ResultData { get; private set; }
        /// <summary>
        /// Always null in this stub, unlike Android, which gives the view that has focus in the
        /// window.
        /// </summary>
        public virtual View CurrentFocus => null;
        public virtual MenuInflater MenuInflater => new MenuInflater(this);
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public virtual ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
        public virtual Android.Media.Stream VolumeControlStream { get; set; }
        public virtual Java.Lang.ICharSequence TitleFormatted { get; set; }
        public virtual string Title { get => TitleFormatted?.ToString(); set => TitleFormatted = value == null ? null : new Java.Lang.String(value); }
        /// <summary>The request code and intent of each StartActivityForResult, in order.</summary>
        public readonly List<(Intent intent, int requestCode)> StartedForResult = new List<(Intent, int)>();
        /// <summary>The permissions asked with RequestPermissions, in order.</summary>
        public readonly List<(string[] permissions, int requestCode)> RequestedPermissions = new List<(string[], int)>();

        // Life cycle: as on Android, each base method tells the application's lifecycle callbacks.
        protected virtual void OnCreate(Bundle savedInstanceState) => Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState) => OnCreate(savedInstanceState);
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() => Dispatch(c => c.OnActivityStarted(this));
        protected virtual void OnRestart() { }
        protected virtual void OnResume() => Dispatch(c => c.OnActivityResumed(this));
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() => Dispatch(c => c.OnActivityPaused(this));
        protected virtual void OnStop() => Dispatch(c => c.OnActivityStopped(this));
        protected virtual void OnDestroy() { IsDestroyed = true; Dispatch(c => c.OnActivityDestroyed(this)); }
        private void Dispatch(Action<Application.IActivityLifecycleCallbacks> callback)
        {
            foreach (var c in Application?.LifecycleCallbacks ?? Enumerable.Empty<Application.IActivityLifecycleCallbacks>())
                callback(c);
        }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }
        public virtual void OnAttachedToWindow() { }
        public virtual void OnDetachedFromWindow() { }
        public virtual void OnLowMemory() { }
        public virtual void OnTrimMemory(TrimMemory level) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual bool OnMenuItemSelected(int featureId, IMenuItem item) => OnOptionsItemSelected(item);

        Menu optionsMenu;
        /// <summary>The top bar's (options) menu once built; a host lists and taps its items.</summary>
        public IMenu TopBarMenu => optionsMenu;
        /// <summary>Builds the top bar's menu, as Android does after the first resume and on each invalidation:
        /// OnCreateOptionsMenu, then OnPrepareOptionsMenu. No menu resource gives its items anew, so the items the app
        /// looked up keep what it set on them (those a screen showed when it started stay shown).</summary>
        public virtual void InvalidateOptionsMenu()
        {
            optionsMenu ??= new Menu(this, TopBarActionView, item => OnMenuItemSelected(0, item));
            if (OnCreateOptionsMenu(optionsMenu))
                OnPrepareOptionsMenu(optionsMenu);
        }

        /// <summary>The action view of a top-bar item no menu resource gives: a view holding the views looked up in it.</summary>
        protected virtual View TopBarActionView() => new Android.Widget.FrameLayout(this);
        public virtual void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo) { }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnTouchEvent(MotionEvent e) => false;
        public virtual bool DispatchTouchEvent(MotionEvent ev) => OnTouchEvent(ev);
        /// <summary>
        /// Always false in this stub and never reaches OnKeyDown or OnKeyUp, unlike Android, which
        /// dispatches key events on to those callbacks.
        /// </summary>
        public virtual bool DispatchKeyEvent(KeyEvent e) => false;
        public virtual void OnContentChanged() { }

        /// <summary>Runs a life-cycle method by name for a host runner: Create, Start, Resume, Pause, Stop, Restart, Destroy.</summary>
        public void PerformLifecycle(string step, Bundle state = null)
        {
            switch (step)
            {
                case "Create": OnCreate(state); OnPostCreate(state); break;
                case "Start": OnStart(); break;
                case "Restart": OnRestart(); break;
                case "Resume": OnResume(); OnPostResume(); if (optionsMenu == null) InvalidateOptionsMenu(); break;
                case "Pause": OnPause(); break;
                case "Stop": OnStop(); break;
                case "Destroy": OnDestroy(); break;
                case "NewIntent": OnNewIntent(Intent); break;
            }
        }

        /// <summary>Hands an activity result back, as Android does when the started activity finishes.</summary>
        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        // Content and views
        public virtual void SetContentView(int layoutResID) { content = LayoutInflater.Inflate(layoutResID, null); OnContentChanged(); }
        public virtual void SetContentView(View view) { content = view; OnContentChanged(); }
        /// <summary>
        /// The layout parameters are ignored in this stub; Android applies them to the view it sets
        /// as content.
        /// </summary>
        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) => SetContentView(view);
        public View ContentView => content;

        public virtual T FindViewById<T>(int id) where T : View
        {
            var found = content?.FindViewById(id);
            if (found is T t)
                return t;
            return ViewLookup.Find<T>(views, this, id);
        }

        public virtual View FindViewById(int id) => FindViewById<View>(id);
        /// <summary>
        /// This stub adds no check of its own, unlike Android, which throws an
        /// IllegalArgumentException when no view has the id.
        /// </summary>
        public virtual T RequireViewById<T>(int id) where T : View => FindViewById<T>(id);
        /// <summary>The views its own look-ups made (beside its content's); a host may read them.</summary>
        public IReadOnlyList<View> LookedUpViews() { lock (views) return views.Values.ToList(); }

        // Navigation
        public override void StartActivity(Intent intent) => base.StartActivity(intent);
        public virtual void StartActivityForResult(Intent intent, int requestCode) { StartedForResult.Add((intent, requestCode)); base.StartActivity(intent); }
        /// <summary>
        /// The options bundle is ignored in this stub; Android uses it for the launch.
        /// </summary>
        public virtual void StartActivityForResult(Intent intent, int requestCode, Bundle options) => StartActivityForResult(intent, requestCode);
        public virtual void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual void SetResult(Result resultCode) { ResultCode = resultCode; }
        public virtual void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
        /// <summary>
        /// Only sets IsFinishing in this stub, unlike Android, which then pauses, stops and
        /// destroys the activity and hands its result to the caller.
        /// </summary>
        public virtual void Finish() { IsFinishing = true; }
        /// <summary>
        /// Always true and moves nothing in this stub, unlike Android, which returns false when the
        /// activity is not the task's root and nonRoot is false.
        /// </summary>
        public virtual bool MoveTaskToBack(bool nonRoot) => true;
        public virtual void OverridePendingTransition(int enterAnim, int exitAnim) { }
        /// <summary>
        /// Only records the request in this stub, unlike Android, which asks the user and later
        /// calls OnRequestPermissionsResult.
        /// </summary>
        public virtual void RequestPermissions(string[] permissions, int requestCode) => RequestedPermissions.Add((permissions, requestCode));

        public void RunOnUiThread(Action action)
        {
            // When Looper.MainContext is null, the action runs at once on the calling thread,
            // unlike Android, which only runs it at once on the UI thread.
            if (Looper.MyLooper() == Looper.MainLooper || Looper.MainContext == null) action();
            else Looper.MainLooper.Post(action);
        }

        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);
        public virtual FragmentManager FragmentManager { get; } = new FragmentManager();
        public virtual Android.Media.Session.MediaController MediaController { get; set; }
    }

    /// <summary>
    /// Empty in this stub, unlike Android, which gives methods to add, find and remove fragments.
    /// </summary>
    [Register("android/app/FragmentManager", DoNotGenerateAcw = true)]
    public class FragmentManager : Java.Lang.Object
    {
    }

    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract class Service : ContextWrapper
    {
        protected Service() : base(null) { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
        public abstract IBinder OnBind(Intent intent);
        
        int foregroundId;
        /// <summary>As on Android, a foreground service's notification is shown (and taken away with it).</summary>
        public virtual void StartForeground(int id, Notification notification) { NotificationManager.FromContext(this).Notify(foregroundId = id, notification); }
        /// <summary>
        /// Here this only cancels the notification, unlike Android, which also takes the service
        /// out of the foreground state.
        /// </summary>
        public virtual void StopForeground(bool removeNotification) { if (removeNotification) NotificationManager.FromContext(this).Cancel(foregroundId); }
        public override Context ApplicationContext => Application.Context ?? this;
    }

    // Manifest attributes: they carry their values only.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public bool ClearTaskOnLaunch { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ApplicationAttribute : Attribute
    {
        public bool Debuggable { get; set; }
        public bool HardwareAccelerated { get; set; }
        public bool ResizeableActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
    }


    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed partial class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataMimeType { get; set; }
        public string DataScheme { get; set; }
        public string Label { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed partial class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }
        public string Name { get; }
        public string Resource { get; set; }
    }

}
