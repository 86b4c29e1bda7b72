/*
 * Adds typed MvvmCross preparation: Prepare(TParam) forwards to PrepareImpl, which each subclass
 * implements, and TParam must be a reference type.
 */
namespace Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels
{
    using MvvmCross.ViewModels;

    public abstract class CalendarSubViewModel<TParam> : CalendarSubViewModel, IMvxViewModel<TParam> where TParam : class
    {
        protected abstract void PrepareImpl(TParam parameter);

        public void Prepare(TParam parameter)
        {
            PrepareImpl(parameter);
        }
    }
}
