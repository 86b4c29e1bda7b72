/*
 * Starts the Android app through MvvmCross with Setup and AndroidApp and adds process-level steps.
 * The constructor pre-creates a Thai Buddhist calendar on Thai-locale devices. OnCreate disables
 * the share-link activity component, then starts push handling. OnTrimMemory forces a garbage
 * collection at every trim level.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Renlaro.Eltaria.Mobile.Droid.Extension.Push;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities.IntentHandlersActivities;
using MvvmCross.Platforms.Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid
{
    [Application(Debuggable = false, HardwareAccelerated = true, ResizeableActivity = false)]
    public class MainApplication : MvxAndroidApplication<Setup, AndroidApp>
    {
        public static string ApplicationPackageName { get; set; }
		
        public MainApplication(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
            // Runs from the constructor, before OnCreate.
            InitThaiCalendarCrashFix();
		}

		public override void OnTrimMemory(TrimMemory level)
		{
			base.OnTrimMemory(level);
            GC.Collect();
		}

		private void InitThaiCalendarCrashFix()
        {
            // Fix the known app (Xamarin Android) crashes
            // On Thai devices the app crashes when trying to send a message or pass other date to ThaiBuddhistCalendar
            if (Java.Util.Locale.Default.ToString() == "th_TH")
            {
                // The instance is discarded; only constructing it matters.
                _ = new System.Globalization.ThaiBuddhistCalendar();
            }
        }

        public override void OnCreate()
        {
            base.OnCreate();
            var shareUrlActivityType = typeof(ShareLinkPrivateMessageActivity);
            // The name is the lower-cased namespace plus the type name: namespace A.B with type C
            // gives a.b.C.
            string shareUrlActivityFullnameName = $@"{shareUrlActivityType.Namespace.ToLowerInvariant()}.{shareUrlActivityType.Name}";
            var pm = ApplicationContext.PackageManager;
            var componentName = new ComponentName(PackageName, shareUrlActivityFullnameName);
            // Repeated on every launch; DontKillApp keeps the process alive while the change
            // applies.
            pm.SetComponentEnabledSetting(componentName, ComponentEnabledState.Disabled, ComponentEnableOption.DontKillApp);

            PushInitializer.Initialize(Android.App.Application.Context);
        }
    }
}
