// Stands in for MvvmCross's Android side: the application object. MvxAndroidApplication<TSetup,
// TApplication> names the setup to run (OnCreate registers it); the app's launcher activity then
// runs setup through the setup singleton (see MvxAndroidSetup for its steps) and, once it is
// complete, the registered app start, which opens the first view model.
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
        }

        protected abstract void RegisterSetup();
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
