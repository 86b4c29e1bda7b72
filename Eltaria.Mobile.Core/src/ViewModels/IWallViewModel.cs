/*
 * Contract for a wall view model with an async command that opens a category.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.ChannelCategory;

namespace Eltaria.Mobile.Core.ViewModels
{
    public interface IWallViewModel
    {
        IMvxAsyncCommand<CategoryLightSdo> NavigateToCategoryCommand { get; }
    }
}
