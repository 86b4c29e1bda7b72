/*
 * Carousel item: an untyped inner view model plus an async command for clicks.
 */
using MvvmCross.Commands;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Carousel
{
    public interface IMvxCarouselItemViewModel
    {
        object ViewModel { get; set; }
        IMvxAsyncCommand ItemClick { get; set; }
    }
}
