/*
 * Base view models for user screens: a plain one, and generic ones that plug into MvvmCross
 * navigation with a parameter, or with a parameter and a result. The public Prepare forwards to
 * the abstract PrepareImpl that subclasses implement.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.Services.Navigation;

namespace Eltaria.Mobile.Core.ViewModels.User
{
    public class UserBase : BaseViewModel
    { }

    public abstract class UserBase<TParam> : UserBase, IMvxViewModel<TParam>
        where TParam : class
    {
        protected abstract void PrepareImpl(TParam parameter);
        public void Prepare(TParam paramater) => PrepareImpl(paramater);
    }

    public abstract class UserBase<TParam, TResult> : UserBase, IMvxViewModel<TParam, TResult>
        where TParam : class
    {
        protected abstract void PrepareImpl(TParam parameter);
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }
        public void Prepare(TParam parameter) => PrepareImpl(parameter);
    }
}
