/*
 * Two abstract bases put the parameterless CustomizeShareBaseViewModel behind MvvmCross's
 * parameterized view model interfaces. MvvmCross calls Prepare with the navigation parameter, and
 * Prepare hands it straight to the subclass's PrepareImpl.
 */
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Share.Base
{
    public abstract class CustomizeShareOldBaseViewModel<TParam> : CustomizeShareBaseViewModel, IMvxViewModel<TParam>
        where TParam : class
    {
    
        /// <summary>
        /// Subclasses read the navigation parameter here.
        /// </summary>
        protected abstract void PrepareImpl(TParam parameter);

        public void Prepare(TParam parameter)
        {
            PrepareImpl(parameter);
        }
    }

    public abstract class CustomizeShareOldBaseViewModel<TParam, TResult> : CustomizeShareBaseViewModel, IMvxViewModel<TParam, TResult>
         where TParam : class
    {
        protected abstract void PrepareImpl(TParam parameter);

        /// <summary>
        /// The result interface requires this property; it is not set or completed anywhere in this
        /// class.
        /// </summary>
        public System.Threading.Tasks.TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public void Prepare(TParam parameter)
        {
            PrepareImpl(parameter);
        }
    }
}
