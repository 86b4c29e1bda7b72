/*
 * Contract for picking files and storing them in the app folder. ShowFilePickerAsync opens the
 * picker for a given view model type and size limit. It returns void, so its outcome can only be
 * observed through the FileChosenFromPicker and PickerCanceled events.
 */
using System;

using System.Threading.Tasks;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Eltaria.Mobile.Core.CrossPlugins.Files
{
    public interface IFilePickerClient
    {
        Type ViewModelSourceType { get; set; }
        void ShowFilePickerAsync(Type viewModelSourceType, long maxFileSize);

       void  RaiseFileChosenFromPicker(FileInfos mediaInfos);

       void ResetEventSubscriptions();

       Task<FileInfos> SaveFileToAppFolder(FileInfos fileInfos);

       Task<FileInfos> GetFileDataFromAppFolder(FileInfos fileInfos);

        event EventHandler<FileChosenFromPickerEventArgs> FileChosenFromPicker;
        event EventHandler PickerCanceled;
    }
}
