// Stands in for the smaller AndroidX libraries: Work (AndroidX.Work: workers, their data and
// results), Browser custom tabs (AndroidX.Browser.CustomTabs), Loader (AndroidX.Loader.App,
// .Content), Palette (AndroidX.Palette.Graphics), and the Transitions namespace. Work data keeps its
// values; a custom tab opens its URL through the context with an ordinary view intent; no custom
// tabs service is running here, so binding to one answers false; a loader manager runs a loader's
// callbacks at once.
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;

namespace AndroidX.Work
{
    public sealed class Data : Java.Lang.Object
    {
        readonly Dictionary<string, object> _values;

        Data(Dictionary<string, object> values) { _values = values; }

        public static readonly Data Empty = new Data(new Dictionary<string, object>());

        public string GetString(string key) => _values.TryGetValue(key, out var v) ? v as string : null;
        public int GetInt(string key, int defaultValue) => _values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public bool GetBoolean(string key, bool defaultValue) => _values.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;

        public sealed class Builder : Java.Lang.Object
        {
            readonly Dictionary<string, object> _values = new Dictionary<string, object>();
            public Builder PutString(string key, string value) { _values[key] = value; return this; }
            public Builder PutInt(string key, int value) { _values[key] = value; return this; }
            public Builder PutBoolean(string key, bool value) { _values[key] = value; return this; }
            public Data Build() => new Data(new Dictionary<string, object>(_values));
        }
    }

    public sealed class ForegroundInfo : Java.Lang.Object
    {
        public ForegroundInfo(int notificationId, Android.App.Notification notification) { NotificationId = notificationId; Notification = notification; }
        public int NotificationId { get; }
        public Android.App.Notification Notification { get; }
    }

    public sealed class WorkerParameters : Java.Lang.Object
    {
        public WorkerParameters(Data inputData) { InputData = inputData ?? Data.Empty; }
        public Data InputData { get; }
    }

    public abstract class ListenableWorker : Java.Lang.Object
    {
        protected ListenableWorker(Context appContext, WorkerParameters workerParams)
        {
            ApplicationContext = appContext;
            Parameters = workerParams;
        }

        public Context ApplicationContext { get; }
        WorkerParameters Parameters { get; }
        public Data InputData => Parameters?.InputData ?? Data.Empty;

        /// <summary>What the worker shows while it runs in the foreground; none unless a worker says.</summary>
        public virtual ForegroundInfo ForegroundInfo => null;

        public abstract class Result : Java.Lang.Object
        {
            public Data OutputData { get; private protected set; } = Data.Empty;

            public static Result InvokeSuccess() => new Success(Data.Empty);
            public static Result InvokeSuccess(Data outputData) => new Success(outputData);
            public static Result InvokeFailure() => new Failure(Data.Empty);
            public static Result InvokeFailure(Data outputData) => new Failure(outputData);

            public sealed class Success : Result { public Success(Data outputData) { OutputData = outputData; } }
            public sealed class Failure : Result { public Failure(Data outputData) { OutputData = outputData; } }
        }
    }

    public abstract class Worker : ListenableWorker
    {
        protected Worker(Context context, WorkerParameters workerParams) : base(context, workerParams) { }
        public abstract Result DoWork();
    }
}

namespace AndroidX.Browser.CustomTabs
{
    public class CustomTabsClient : Java.Lang.Object
    {
        CustomTabsClient() { }

        /// <summary>No custom tabs service runs here, so nothing binds.</summary>
        public static bool BindCustomTabsService(Context context, string packageName, CustomTabsServiceConnection connection) => false;
    }

    public abstract class CustomTabsServiceConnection : Java.Lang.Object, IServiceConnection
    {
        public abstract void OnCustomTabsServiceConnected(ComponentName name, CustomTabsClient client);
        public abstract void OnServiceDisconnected(ComponentName name);
        /// <summary>
        /// Empty in this stub, so OnCustomTabsServiceConnected is never called; in AndroidX Browser
        /// this method wraps the binder in a CustomTabsClient and passes it to
        /// OnCustomTabsServiceConnected.
        /// </summary>
        public void OnServiceConnected(ComponentName name, IBinder service) { }
    }

    public sealed class CustomTabsIntent : Java.Lang.Object
    {
        CustomTabsIntent(Intent intent) { Intent = intent; }

        public Intent Intent { get; }

        /// <summary>Opens the URL with the tab's intent.</summary>
        public void LaunchUrl(Context context, Android.Net.Uri url)
        {
            Intent.SetData(url);
            context.StartActivity(Intent);
        }

        public sealed class Builder : Java.Lang.Object
        {
            /// <summary>
            /// The built intent is a bare view intent with no custom tabs extras, such as the
            /// session extra that AndroidX Browser always adds, so launching it opens the URL in an
            /// ordinary browser activity.
            /// </summary>
            public CustomTabsIntent Build() => new CustomTabsIntent(new Intent(Intent.ActionView));
        }
    }
}

namespace AndroidX.Loader.Content
{
    public class Loader : Java.Lang.Object
    {
        public Loader(Context context) { Context = context; }
        protected Loader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Context Context { get; }
        public int Id { get; internal set; }
    }

    public abstract class AsyncTaskLoader : Loader
    {
        protected AsyncTaskLoader(Context context) : base(context) { }
        protected AsyncTaskLoader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract Java.Lang.Object LoadInBackground();
    }

    public class CursorLoader : AsyncTaskLoader
    {
        public CursorLoader(Context context) : base(context) { }
        public CursorLoader(Context context, Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) : base(context)
        {
            Uri = uri;
            Projection = projection;
            Selection = selection;
            SelectionArgs = selectionArgs;
            SortOrder = sortOrder;
        }
        protected CursorLoader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Android.Net.Uri Uri { get; set; }
        public string[] Projection { get; set; }
        public string Selection { get; set; }
        public string[] SelectionArgs { get; set; }
        public string SortOrder { get; set; }

        /// <summary>Asks the context's content resolver for the rows.</summary>
        public override Java.Lang.Object LoadInBackground() => (Java.Lang.Object)Context.ContentResolver.Query(Uri, Projection, Selection, SelectionArgs, SortOrder);
    }
}

namespace AndroidX.Loader.App
{
    using Loader = AndroidX.Loader.Content.Loader;

    /// <summary>Keeps its loaders by id; a loader started here loads at once and hands the callbacks its data.</summary>
    public class LoaderManager : Java.Lang.Object
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, LoaderManager> Managers = new();
        readonly Dictionary<int, (Loader Loader, ILoaderCallbacks Callbacks)> _loaders = new();

        public static LoaderManager GetInstance(Java.Lang.Object owner) => Managers.GetValue(owner, _ => new LoaderManager());


        public virtual Loader InitLoader(int id, Bundle args, ILoaderCallbacks callback)
        {
            // An existing loader is returned as is and its old callbacks are kept, whereas
            // AndroidX replaces the callbacks and hands them any data already loaded.
            if (_loaders.TryGetValue(id, out var existing)) return existing.Loader;
            return Start(id, args, callback);
        }

        public virtual void DestroyLoader(int id)
        {
            if (!_loaders.Remove(id, out var l)) return;
            l.Callbacks.OnLoaderReset(l.Loader);
        }

        Loader Start(int id, Bundle args, ILoaderCallbacks callback)
        {
            var loader = callback.OnCreateLoader(id, args);
            if (loader == null) return null;
            loader.Id = id;
            _loaders[id] = (loader, callback);
            // The load runs on the caller's thread and OnLoadFinished fires before InitLoader
            // returns, unlike AndroidX, which loads in the background and delivers the result
            // later on the main thread.
            if (loader is AndroidX.Loader.Content.AsyncTaskLoader task)
                callback.OnLoadFinished(loader, task.LoadInBackground());
            return loader;
        }

        public interface ILoaderCallbacks : IJavaObject
        {
            Loader OnCreateLoader(int id, Bundle args);
            void OnLoadFinished(Loader loader, Java.Lang.Object data);
            void OnLoaderReset(Loader loader);
        }
    }
}

namespace AndroidX.Palette.Graphics
{
    /// <summary>The colours of a bitmap. Its pixels are not read here, so it holds no swatch.</summary>
    public sealed class Palette : Java.Lang.Object
    {
        Palette() { }

        public static Builder From(Bitmap bitmap) => new Builder(bitmap);
        public Swatch DominantSwatch => null;
        public IList<Swatch> Swatches { get; } = new List<Swatch>();

        public sealed class Builder : Java.Lang.Object
        {
            internal Builder(Bitmap bitmap) { }
            public Palette Generate() => new Palette();
        }

        public sealed class Swatch : Java.Lang.Object
        {
            public Swatch(int color) { Rgb = color; }
            public int Rgb { get; }

            /// <summary>White or black, whichever stands out on the swatch colour.</summary>
            public int TitleTextColor => (0.299 * ((Rgb >> 16) & 0xff) + 0.587 * ((Rgb >> 8) & 0xff) + 0.114 * (Rgb & 0xff)) > 150 ? unchecked((int)0xff000000) : unchecked((int)0xffffffff);
        }
    }
}

// Namespaces the app imports without naming a type of them.
namespace AndroidX.Transitions { internal static class NamespaceMarker { } }
