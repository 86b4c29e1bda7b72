// Stands in for MvvmCross's Android side: the application object. MvxAndroidApplication<TSetup,
// TApplication> names the setup to run; when Android creates the application (OnCreate), setup runs
// through the setup singleton (see MvxAndroidSetup for its steps), then the registered app start
// opens the first view model.
using System;
using Android.App;
using Android.Runtime;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    public abstract class MvxAndroidApplication : Application
    {
        public static MvxAndroidApplication Instance { get; private set; }

        protected MvxAndroidApplication()
        {
            Instance = this;
        }

        protected MvxAndroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Instance = this;
        }

        public override void OnCreate()
        {
            base.OnCreate();
            RegisterSetup();
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(this).EnsureInitialized();
            RunAppStart();
        }

        protected abstract void RegisterSetup();

        /// <summary>Starts the registered app start once; it opens the first view model.</summary>
        protected virtual void RunAppStart()
        {
            if (Mvx.IoCProvider.TryResolve<IMvxAppStart>(out var appStart) && !appStart.IsStarted)
                appStart.Start();
        }
    }

    public abstract class MvxAndroidApplication<TMvxAndroidSetup, TApplication> : MvxAndroidApplication
        where TMvxAndroidSetup : MvxAndroidSetup<TApplication>, new()
        where TApplication : class, IMvxApplication, new()
    {
        protected MvxAndroidApplication()
        {
        }

        protected MvxAndroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void RegisterSetup() => MvxAndroidSetupSingleton.RegisterSetupType<TMvxAndroidSetup>();
    }
}
