// Stands in for MvvmCross: the application object, initialized by setup, naming its app start.
using MvvmCross.IoC;

namespace MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
    }

    public class MvxApplication : IMvxApplication
    {
        public virtual void Initialize() { }

        /// <summary>Registers the app start, built lazily (with constructor injection) when first resolved.</summary>
        protected void RegisterCustomAppStart<TMvxAppStart>() where TMvxAppStart : class, IMvxAppStart
        {
            MvxIoCProvider.Initialize().LazyConstructAndRegisterSingleton<IMvxAppStart, TMvxAppStart>();
        }
    }

    /// <summary>An application whose app start is TAppStart unless Initialize registers another.</summary>
    public class MvxApplication<TAppStart> : MvxApplication where TAppStart : class, IMvxAppStart
    {
        public override void Initialize()
        {
            RegisterCustomAppStart<TAppStart>();
        }
    }
}
