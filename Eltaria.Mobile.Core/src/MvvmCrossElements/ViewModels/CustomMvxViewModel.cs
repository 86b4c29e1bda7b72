/*
 * Nested abstract view models that hand back a result when closed. The result base cancels its
 * pending close completion source when the view is destroyed for good, and the parameterised
 * variant adds an abstract Prepare that receives the navigation parameter.
 */
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.MvvmCrossElements.ViewModels
{
    public class CustomMvxViewModel : MvxViewModel
    {
        public abstract class CustomMvxViewModelResult<TResult> : MvxViewModel, IMvxViewModelResult<TResult>
        {
            public System.Threading.Tasks.TaskCompletionSource<object> CloseCompletionSource { get; set; }

            public override void ViewDestroy(bool viewFinishing = true)
            {
                // Only a final destroy of a task that is neither completed nor faulted cancels it,
                // so whoever awaits the result sees a cancellation instead of a task left pending.
                if(viewFinishing && CloseCompletionSource?.Task != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
                    CloseCompletionSource.TrySetCanceled();
                
                base.ViewDestroy(viewFinishing);
            }
        }
        
        public abstract class CMvxViewModel<TParameter, TResult> : CustomMvxViewModelResult<TResult>, IMvxViewModel<TParameter, TResult>
        {
            public abstract void Prepare(TParameter parameter);
        }
    }
}
