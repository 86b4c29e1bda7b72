/*
 * Navigation-aware counterparts of the result view models, each passing the logger factory and
 * navigation service through to its base. The nested result base holds a close completion source
 * and cancels it on final view destruction. The parameterised subclass adds an abstract Prepare
 * for the incoming parameter, and both type arguments are limited to reference types.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;


namespace Eltaria.Mobile.Core.MvvmCrossElements.ViewModels
{
    public class CustomNavigationViewModel : MvxNavigationViewModel
    {
        public CustomNavigationViewModel(ILoggerFactory logFactory, IMvxNavigationService navigationService) : base(logFactory, navigationService)
        {
        }
        
        public abstract class MvxNavigationViewModelResult<TResult> : MvxNavigationViewModel, IMvxViewModelResult<TResult> where TResult : class
        {
            protected MvxNavigationViewModelResult(ILoggerFactory logFactory, IMvxNavigationService navigationService) : base(logFactory, navigationService)
            {
            }

            public TaskCompletionSource<object> CloseCompletionSource { get; set; }

            public override void ViewDestroy(bool viewFinishing = true)
            {
                // The rule matches the non-navigation result base: a destroy with viewFinishing
                // false leaves the wait open, and TrySetCanceled does not throw if the task
                // completes just before.
                if (viewFinishing && CloseCompletionSource?.Task != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
                    CloseCompletionSource.TrySetCanceled();

                base.ViewDestroy(viewFinishing);
            }
        }
        
        public abstract class MvxNavigationViewModel<TParameter, TResult> : MvxNavigationViewModelResult<TResult>, IMvxViewModel<TParameter, TResult>
            where TParameter : class
            where TResult : class
        {
            protected MvxNavigationViewModel(ILoggerFactory logFactory, IMvxNavigationService navigationService) : base(logFactory, navigationService)
            {
            }

            public abstract void Prepare(TParameter parameter);
        }
    }
}
