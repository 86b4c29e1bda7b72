// Stands in for MvvmCross: the app start, which opens the first view model once.
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public interface IMvxAppStart
    {
        bool IsStarted { get; }
        void Start(object hint = null);
        Task StartAsync(object hint = null);
        void ResetStart();
    }

    public abstract class MvxAppStart : IMvxAppStart
    {
        private int _isStarted;

        protected MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
        {
            Application = application;
            NavigationService = navigationService;
        }

        protected IMvxApplication Application { get; }

        protected IMvxNavigationService NavigationService { get; }

        public bool IsStarted => _isStarted != 0;

        public void Start(object hint = null) => StartAsync(hint).GetAwaiter().GetResult();

        /// <summary>Runs NavigateToFirstViewModel the first time only; later calls do nothing.</summary>
        public async Task StartAsync(object hint = null)
        {
            if (Interlocked.Exchange(ref _isStarted, 1) == 1)
                return;
            // MvvmCross first runs the application's startup and navigates with the hint that
            // startup returns; this stub never calls Application and passes the caller's hint on
            // unchanged.
            await NavigateToFirstViewModel(hint);
        }

        public void ResetStart() => Interlocked.Exchange(ref _isStarted, 0);

        protected abstract Task NavigateToFirstViewModel(object hint = null);
    }
}
