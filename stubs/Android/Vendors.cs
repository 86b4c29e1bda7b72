// Stands in for the Android platform's helper libraries the app names: Plugin.CurrentActivity (the activity on top),
// Xamarin.Android.Net (the Android HTTP handler), Kotlin's function interfaces, and AppoMobi.Specials.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        Context AppContext { get; }
        void Init(Application application);
        void Init(Activity activity, Bundle bundle);
    }

    /// <summary>Keeps the activity on top: the last one created, started or resumed, cleared when it is destroyed.</summary>
    public static class CrossCurrentActivity
    {
        static readonly Lazy<ICurrentActivity> current = new Lazy<ICurrentActivity>(() => new CurrentActivityImplementation());
        public static ICurrentActivity Current => current.Value;

        sealed class CurrentActivityImplementation : Java.Lang.Object, ICurrentActivity, Application.IActivityLifecycleCallbacks
        {
            WeakReference<Activity> activity;
            Application application;
            public Activity Activity
            {
                get => activity != null && activity.TryGetTarget(out var a) ? a : null;
                set => activity = value == null ? null : new WeakReference<Activity>(value);
            }
            public Context AppContext => application ?? Application.Context;
            public void Init(Application application)
            {
                this.application = application;
                application.RegisterActivityLifecycleCallbacks(this);
            }
            public void Init(Activity activity, Bundle bundle) { Init(activity.Application); Activity = activity; }
            public void OnActivityCreated(Activity a, Bundle savedInstanceState) => Activity = a;
            public void OnActivityDestroyed(Activity a) { if (Activity == a) Activity = null; }
            public void OnActivityPaused(Activity a) { }
            public void OnActivityResumed(Activity a) => Activity = a;
            public void OnActivitySaveInstanceState(Activity a, Bundle outState) { }
            public void OnActivityStarted(Activity a) => Activity = a;
            public void OnActivityStopped(Activity a) { }
        }
    }
}

namespace Xamarin.Android.Net
{
    /// <summary>The Android HTTP handler: here .NET's own socket handler does the work.</summary>
    public class AndroidMessageHandler : System.Net.Http.HttpClientHandler
    {
    }
}

namespace Kotlin.Jvm.Functions
{
    [Register("kotlin/jvm/functions/Function1", DoNotGenerateAcw = true)]
    public interface IFunction1 : IJavaObject
    {
        Java.Lang.Object Invoke(Java.Lang.Object p0);
    }

}

namespace AppoMobi.Specials
{
    /// <summary>The app imports this namespace; none of its types are used.</summary>
    internal static class NamespaceDoc
    {
    }
}
