// Stands in for MvvmCross: the view model base, whose life-cycle calls are there to override.
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        public virtual void ViewCreated() { }

        public virtual void ViewAppearing() { }

        public virtual void ViewAppeared() { }

        public virtual void ViewDisappearing() { }

        public virtual void ViewDisappeared() { }

        public virtual void ViewDestroy(bool viewFinishing = true) { }

        public virtual void Prepare() { }

        public virtual Task Initialize() => Task.CompletedTask;

        /// <summary>
        /// This stub types the property as a plain Task, where MvvmCross types it as MvxNotifyTask,
        /// which reports the running Initialize's state to bindings.
        /// </summary>
        public Task InitializeTask { get; set; }
    }

    public abstract class MvxViewModel<TParameter> : MvxViewModel, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }

    /// <summary>A view model handed a logger factory and the navigation service.</summary>
    public abstract class MvxNavigationViewModel : MvxViewModel
    {
        protected MvxNavigationViewModel(ILoggerFactory logFactory, IMvxNavigationService navigationService)
        {
            LoggerFactory = logFactory;
            NavigationService = navigationService;
            Log = logFactory?.CreateLogger(GetType().Name);
        }

        protected ILoggerFactory LoggerFactory { get; }

        protected ILogger Log { get; }

        protected IMvxNavigationService NavigationService { get; }
    }
}
