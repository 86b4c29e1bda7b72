// Stands in for MvvmCross: the navigation service. It builds the view model through the view model
// loader (IoC construction, Prepare, Prepare(parameter), Initialize), asks the registered view
// presenter to show it, and for a view model with a result waits until it is closed with one.
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    public class MvxNavigationService : IMvxNavigationService
    {
        public MvxNavigationService(IMvxViewModelLoader viewModelLoader = null)
        {
            ViewModelLoader = viewModelLoader ?? new MvxViewModelLoader();
        }

        protected IMvxViewModelLoader ViewModelLoader { get; }

        /// <summary>The presenter registered in the IoC container; none means nothing is shown.</summary>
        protected virtual IMvxViewPresenter ViewPresenter
            => Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve<IMvxViewPresenter>(out var presenter) ? presenter : null;

        public Task<bool> Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => Show(Load(viewModel, presentationBundle), presentationBundle);

        public Task<bool> Navigate<TParameter>(IMvxViewModel<TParameter> viewModel, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => Show(Load(viewModel, param, presentationBundle), presentationBundle);

        public Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => Navigate(Build(viewModelType), presentationBundle, cancellationToken);

        public Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => Show(Load(Build(viewModelType), param, presentationBundle), presentationBundle);

        public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel
            => Navigate(typeof(TViewModel), presentationBundle, cancellationToken);

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel<TParameter>
            => Navigate(typeof(TViewModel), param, presentationBundle, cancellationToken);

        public Task<TResult> Navigate<TResult>(IMvxViewModelResult<TResult> viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => ShowForResult<TResult>(viewModel, vm => Load(vm, presentationBundle), presentationBundle, cancellationToken);

        public Task<TResult> Navigate<TParameter, TResult>(IMvxViewModel<TParameter, TResult> viewModel, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => ShowForResult<TResult>(viewModel, vm => Load(vm, param, presentationBundle), presentationBundle, cancellationToken);

        public Task<TResult> Navigate<TResult>(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => ShowForResult<TResult>(Build(viewModelType), vm => Load(vm, presentationBundle), presentationBundle, cancellationToken);

        public Task<TResult> Navigate<TParameter, TResult>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => ShowForResult<TResult>(Build(viewModelType), vm => Load(vm, param, presentationBundle), presentationBundle, cancellationToken);

        public Task<TResult> Navigate<TViewModel, TResult>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModelResult<TResult>
            => Navigate<TResult>(typeof(TViewModel), presentationBundle, cancellationToken);

        public Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default) where TViewModel : IMvxViewModel<TParameter, TResult>
            => Navigate<TParameter, TResult>(typeof(TViewModel), param, presentationBundle, cancellationToken);

        public virtual Task<bool> ChangePresentation(MvxPresentationHint hint, CancellationToken cancellationToken = default)
            => ViewPresenter?.ChangePresentation(hint) ?? Task.FromResult(false);

        public virtual Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
            => ViewPresenter?.Close(viewModel) ?? Task.FromResult(true);

        /// <summary>
        /// Hands the result to whoever awaits the navigation, then asks the presenter to close the
        /// view (whose ViewDestroy then finds the result already set).
        /// </summary>
        public virtual Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default)
        {
            viewModel.CloseCompletionSource?.TrySetResult(result);
            return Close((IMvxViewModel)viewModel, cancellationToken);
        }

        /// <summary>
        /// This stub asks the presenter directly on the calling thread, where MvvmCross goes
        /// through the view dispatcher, which shows on the main thread; it also raises none of the
        /// navigation events that MvvmCross raises around a navigation.
        /// </summary>
        protected virtual async Task<bool> Show(IMvxViewModel viewModel, IMvxBundle presentationBundle)
        {
            var presenter = ViewPresenter;
            return presenter == null || await presenter.Show(new MvxViewModelInstanceRequest(viewModel, presentationBundle));
        }

        /// <summary>Builds the view model through the IoC container, with constructor injection.</summary>
        protected virtual IMvxViewModel Build(Type viewModelType)
            => (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(viewModelType);

        private IMvxViewModel Load(IMvxViewModel viewModel, IMvxBundle presentationBundle)
            => ViewModelLoader.LoadViewModel(new MvxViewModelInstanceRequest(viewModel, presentationBundle), null);

        private IMvxViewModel Load<TParameter>(IMvxViewModel viewModel, TParameter param, IMvxBundle presentationBundle)
            => ViewModelLoader.LoadViewModel(new MvxViewModelInstanceRequest(viewModel, presentationBundle), param, null);

        /// <summary>
        /// The completion source is handed over before the life cycle runs, so a view model may close
        /// with its result at any time. Completes with that result; default if it is cancelled.
        /// </summary>
        private async Task<TResult> ShowForResult<TResult>(IMvxViewModel viewModel, Func<IMvxViewModel, IMvxViewModel> load,
            IMvxBundle presentationBundle, CancellationToken cancellationToken)
        {
            var completion = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            if (viewModel is IMvxViewModelResult<TResult> withResult)
                withResult.CloseCompletionSource = completion;
            else
                completion.TrySetResult(default(TResult));
            using (cancellationToken.Register(() => completion.TrySetCanceled()))
            {
                if (!await Show(load(viewModel), presentationBundle))
                    return default;
                try
                {
                    return (TResult)await completion.Task;
                }
                catch (OperationCanceledException)
                {
                    return default;
                }
            }
        }
    }
}
