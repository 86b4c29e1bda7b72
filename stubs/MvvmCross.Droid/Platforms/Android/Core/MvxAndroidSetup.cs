// Stands in for MvvmCross's Android side: the platform setup. The setup singleton runs it once:
// InitializePrimary (MvxSetup): IoC container, CreateLogFactory/CreateLogProvider, then
//   RegisterDefaultSetupDependencies: view model loader, navigation service, target binding
//     registry filled by FillTargetFactories (the app's factories, then these defaults), then the
//     Android globals, the Resource type finder, the main thread dispatcher and the value
//     converters found in ValueConverterAssemblies;
//   InitializeFirstChance: here the activity lifetime listener, InitializeAndroidCurrentTopActivity
//     (CreateAndroidCurrentTopActivity) and the view presenter (CreateViewPresenter, given
//     AndroidViewAssemblies), then whatever the app's override registers after its base call;
// InitializeSecondary (MvxSetup): CreateApp builds TApplication, Initialize runs (it registers the
//   app start), then InitializeLastChance.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Core;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.ResourceHelpers;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Core
{
    public abstract class MvxAndroidSetup : MvxSetup, IMvxAndroidGlobals
    {
        public Context ApplicationContext { get; private set; }

        public virtual string ExecutableNamespace => GetType().Namespace;

        public virtual Assembly ExecutableAssembly => GetType().Assembly;

        public virtual void PlatformInitialize(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        /// <summary>Assemblies whose view types layouts and the presenter may name: Android's widgets, these MvvmCross views and the app's.</summary>
        protected virtual IEnumerable<Assembly> AndroidViewAssemblies => new[]
        {
            typeof(global::Android.Views.View).Assembly,
            typeof(MvxAndroidSetup).Assembly,
            ExecutableAssembly,
        }.Distinct();

        protected override void RegisterDefaultSetupDependencies(IMvxIoCProvider iocProvider)
        {
            base.RegisterDefaultSetupDependencies(iocProvider);
            iocProvider.RegisterSingleton<IMvxAndroidGlobals>(this);
            iocProvider.RegisterSingleton<IMvxAppResourceTypeFinder>(new MvxAppResourceTypeFinder(this));
            var dispatcher = new MvxAndroidMainThreadDispatcher();
            iocProvider.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(dispatcher);
            var converters = new MvxValueConverterRegistry();
            FillValueConverters(converters);
            iocProvider.RegisterSingleton(converters);
        }

        /// <summary>Registers, by name, each value converter class of ValueConverterAssemblies that can be built without arguments.</summary>
        protected virtual void FillValueConverters(MvxValueConverterRegistry registry)
        {
            foreach (var assembly in ValueConverterAssemblies.Distinct())
                registry.Fill(assembly);
        }

        /// <summary>Adds the default Android target bindings (Click, LongClick, Text, Checked); the app's own factories use other names.</summary>
        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);
            Binding.Target.MvxAndroidDefaultBindings.Register(registry);
        }

        protected override void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
            InitializeLifetimeMonitor(iocProvider);
            InitializeAndroidCurrentTopActivity(iocProvider);
            RegisterPresenter(iocProvider);
            base.InitializeFirstChance(iocProvider);
        }

        protected virtual void InitializeLifetimeMonitor(IMvxIoCProvider iocProvider)
        {
            iocProvider.RegisterSingleton<IMvxAndroidActivityLifetimeListener>(new MvxAndroidActivityLifetimeListener());
        }

        protected virtual void InitializeAndroidCurrentTopActivity(IMvxIoCProvider iocProvider)
        {
            iocProvider.RegisterSingleton(CreateAndroidCurrentTopActivity());
        }

        protected virtual IMvxAndroidCurrentTopActivity CreateAndroidCurrentTopActivity()
            => new MvxLifecycleMonitorCurrentTopActivity(Mvx.IoCProvider.GetSingleton<IMvxAndroidActivityLifetimeListener>());

        protected virtual void RegisterPresenter(IMvxIoCProvider iocProvider)
        {
            var presenter = CreateViewPresenter();
            iocProvider.RegisterSingleton(presenter);
            iocProvider.RegisterSingleton<IMvxViewPresenter>(presenter);
        }

        protected override abstract IMvxAndroidViewPresenter CreateViewPresenter();
    }

    public class MvxAndroidSetup<TApplication> : MvxAndroidSetup where TApplication : class, IMvxApplication, new()
    {
        protected override IMvxApplication CreateApp(IMvxIoCProvider iocProvider) => iocProvider.IoCConstruct<TApplication>();

        protected override IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter(AndroidViewAssemblies);

        public override IEnumerable<Assembly> GetViewModelAssemblies() => new[] { typeof(TApplication).Assembly };
    }
}
