/*
 * Forwards MvvmCross's Prepare call to the subclass's PrepareImpl; CloseCompletionSource is a
 * settable holder for the close result.
 */
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Base;

public abstract class BaseViewModel<TParam, TResult> : BaseViewModel, IMvxViewModel<TParam, TResult> where TParam : class
{
    protected abstract void PrepareImpl(TParam parameter);

    public void Prepare(TParam parameter)
    {
        PrepareImpl(parameter);
    }

    public TaskCompletionSource<object> CloseCompletionSource { get; set; }
}
