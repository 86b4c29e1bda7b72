// Stands in for MvvmCross's Android side: the one setup of the process. The application names the
// setup type; the first caller of EnsureSingletonAvailable builds it with the application context,
// and EnsureInitialized / InitializeAndMonitor run its steps once (see MvxAndroidSetup).
using System;
using Android.Content;
using MvvmCross.Core;

namespace MvvmCross.Platforms.Android.Core
{
    public class MvxAndroidSetupSingleton : MvxSetupSingleton
    {
        private static readonly object Lock = new object();
        private static Type _setupType;
        private static MvxAndroidSetupSingleton _instance;

        protected MvxAndroidSetupSingleton(MvxAndroidSetup setup) : base(setup)
        {
        }

        public static void RegisterSetupType<TSetup>() where TSetup : MvxAndroidSetup, new()
        {
            lock (Lock)
                _setupType = typeof(TSetup);
        }

        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            lock (Lock)
            {
                if (_instance != null)
                    return _instance;
                if (_setupType == null)
                    throw new Exceptions.MvxException("No setup type registered: the application must be an MvxAndroidApplication<TSetup, TApplication>");
                var setup = (MvxAndroidSetup)Activator.CreateInstance(_setupType);
                setup.PlatformInitialize(applicationContext?.ApplicationContext ?? applicationContext);
                return _instance = new MvxAndroidSetupSingleton(setup);
            }
        }
    }
}
