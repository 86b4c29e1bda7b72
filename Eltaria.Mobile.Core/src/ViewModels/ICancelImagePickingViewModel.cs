/*
 * Contract for a view model with a command that removes one picked upload image.
 */
using Eltaria.Mobile.Core.ViewModels.Upload;
using MvvmCross.Commands;

namespace Eltaria.Mobile.Core.ViewModels
{
    public interface ICancelImagePickingViewModel
    {
        IMvxCommand<UploadImageViewModel> RemoveImageCommand { get; }
    }
}
