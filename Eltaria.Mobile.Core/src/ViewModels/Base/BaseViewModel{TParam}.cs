/*
 * Forwards MvvmCross's Prepare call, with its navigation parameter, to the PrepareImpl each
 * subclass must implement.
 */
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Base;

public abstract class BaseViewModel<TParam> : BaseViewModel, IMvxViewModel<TParam> where TParam : class
{
    protected abstract void PrepareImpl(TParam parameter);

    public void Prepare(TParam parameter)
    {
        PrepareImpl(parameter);
    }
}
