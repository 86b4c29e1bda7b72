/*
 * Contract for a view model exposing a settable loading flag.
 */
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Base
{
    public interface IIsLoadingViewModel
    {
        bool IsLoading { get; set; }
    }
}
