// Stands in for MvvmCross's Android side: following the activities' life cycle to know which
// activity is on top, either through the application's lifecycle callbacks or through a listener
// the MvvmCross activities report to.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;

namespace MvvmCross.Platforms.Android.Views
{
    public enum MvxActivityState
    {
        OnCreate,
        OnStart,
        OnResume,
        OnPause,
        OnStop,
        OnDestroy,
        OnNewIntent,
    }

    public interface IMvxAndroidActivityLifetimeListener
    {
        void OnCreate(Activity activity, Bundle savedInstanceState);
        void OnStart(Activity activity);
        void OnResume(Activity activity);
        void OnPause(Activity activity);
        void OnStop(Activity activity);
        void OnDestroy(Activity activity);
    }

    /// <summary>Keeps the activity most recently created, started or resumed; forgets it when it is destroyed.</summary>
    public class MvxAndroidActivityLifetimeListener : IMvxAndroidActivityLifetimeListener
    {
        public Activity Activity { get; private set; }

        public virtual void OnCreate(Activity activity, Bundle savedInstanceState) => Activity = activity;

        public virtual void OnStart(Activity activity) => Activity = activity;

        public virtual void OnResume(Activity activity) => Activity = activity;

        public virtual void OnPause(Activity activity) { }

        public virtual void OnStop(Activity activity) { }

        public virtual void OnDestroy(Activity activity)
        {
            if (ReferenceEquals(Activity, activity))
                Activity = null;
        }
    }

    /// <summary>The top activity as the lifetime listener knows it.</summary>
    public class MvxLifecycleMonitorCurrentTopActivity : IMvxAndroidCurrentTopActivity
    {
        private readonly IMvxAndroidActivityLifetimeListener _listener;

        public MvxLifecycleMonitorCurrentTopActivity(IMvxAndroidActivityLifetimeListener listener)
        {
            _listener = listener;
        }

        public Activity Activity => (_listener as MvxAndroidActivityLifetimeListener)?.Activity;
    }

    /// <summary>
    /// Registered as the application's activity lifecycle callbacks: keeps every live activity with
    /// whether it is current (resumed or started last), and answers the current one.
    /// </summary>
    public class MvxApplicationCallbacksCurrentTopActivity : Java.Lang.Object, Application.IActivityLifecycleCallbacks, IMvxAndroidCurrentTopActivity
    {
        private readonly object _lock = new object();
        private readonly List<(Activity activity, bool isCurrent)> _activities = new List<(Activity, bool)>();

        public Activity Activity => GetCurrentActivity();

        protected virtual Activity GetCurrentActivity()
        {
            lock (_lock)
                return _activities.LastOrDefault(a => a.isCurrent).activity;
        }

        /// <summary>Moves the activity to the end of the list with its state; the one current is the last marked current.</summary>
        protected virtual void UpdateActivityListItem(Activity activity, bool isCurrent)
        {
            lock (_lock)
            {
                _activities.RemoveAll(a => ReferenceEquals(a.activity, activity));
                _activities.Add((activity, isCurrent));
            }
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => UpdateActivityListItem(activity, true);

        public void OnActivityStarted(Activity activity) => UpdateActivityListItem(activity, true);

        public void OnActivityResumed(Activity activity) => UpdateActivityListItem(activity, true);

        public void OnActivityPaused(Activity activity) => UpdateActivityListItem(activity, false);

        public void OnActivityStopped(Activity activity) => UpdateActivityListItem(activity, false);

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }

        public void OnActivityDestroyed(Activity activity)
        {
            lock (_lock)
                _activities.RemoveAll(a => ReferenceEquals(a.activity, activity));
        }
    }
}
