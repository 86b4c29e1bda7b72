// Stands in for MvvmCross: the platform-neutral part of setup. InitializePrimary creates the IoC
// container and logging, registers the defaults (view model loader, navigation service, target
// binding registry filled by FillTargetFactories, view presenter) and runs InitializeFirstChance;
// InitializeSecondary creates and initializes the application, then runs InitializeLastChance.
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.IoC;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Core
{
    public abstract class MvxSetup
    {
        protected IMvxIoCProvider IocProvider { get; private set; }

        public virtual void InitializePrimary()
        {
            IocProvider = MvxIoCProvider.Initialize();
            var logFactory = CreateLogFactory() ?? NullLoggerFactory.Instance;
            var logProvider = CreateLogProvider();
            if (logProvider != null)
                logFactory.AddProvider(logProvider);
            MvxLogHost.Factory = logFactory;
            IocProvider.RegisterSingleton(logFactory);
            RegisterDefaultSetupDependencies(IocProvider);
            // InitializeFirstChance runs here at the end of InitializePrimary, where MvvmCross
            // runs it at the start of InitializeSecondary.
            InitializeFirstChance(IocProvider);
        }

        public virtual void InitializeSecondary()
        {
            var app = CreateApp(IocProvider);
            IocProvider.RegisterSingleton(app);
            app.Initialize();
            InitializeLastChance(IocProvider);
        }

        /// <summary>Assemblies searched for value converters: the view model assemblies and the setup's own.</summary>
        protected virtual IEnumerable<Assembly> ValueConverterAssemblies
        {
            get
            {
                var assemblies = new List<Assembly>(GetViewModelAssemblies());
                if (!assemblies.Contains(GetType().Assembly))
                    assemblies.Add(GetType().Assembly);
                return assemblies;
            }
        }

        public virtual IEnumerable<Assembly> GetViewModelAssemblies() => new[] { GetType().Assembly };

        protected virtual void RegisterDefaultSetupDependencies(IMvxIoCProvider iocProvider)
        {
            iocProvider.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());
            iocProvider.LazyConstructAndRegisterSingleton<IMvxNavigationService, MvxNavigationService>();
            var registry = new MvxTargetBindingFactoryRegistry();
            iocProvider.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);
            FillTargetFactories(registry);
            iocProvider.RegisterSingleton<IMvxViewPresenter>(() => CreateViewPresenter());
        }

        protected virtual void InitializeFirstChance(IMvxIoCProvider iocProvider) { }

        protected virtual void InitializeLastChance(IMvxIoCProvider iocProvider) { }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry) { }

        protected virtual ILoggerFactory CreateLogFactory() => null;

        protected virtual ILoggerProvider CreateLogProvider() => null;

        protected abstract IMvxApplication CreateApp(IMvxIoCProvider iocProvider);

        protected abstract IMvxViewPresenter CreateViewPresenter();
    }
}
