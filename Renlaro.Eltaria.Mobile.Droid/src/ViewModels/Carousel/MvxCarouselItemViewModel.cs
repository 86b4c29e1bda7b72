/*
 * Wraps any object as the bindable ViewModel of one carousel slot. It also carries a click
 * command, which this class never assigns itself.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Carousel
{
    public class MvxCarouselItemViewModel : MvxViewModel, IMvxCarouselItemViewModel
    {
        public MvxCarouselItemViewModel(object viewModel)
        {
            ViewModel = viewModel;
        }

        #region Fields

        private object _viewModel;

        #endregion
        #region Properties

        public object ViewModel
        {
            get { return _viewModel; }
            // SetProperty notifies bindings only when the value differs.
            set { SetProperty(ref _viewModel, value); }
        }

        #endregion

        public IMvxAsyncCommand ItemClick { get; set; }
    }
}
