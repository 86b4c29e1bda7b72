/*
 * Wraps the Xamarin.Essentials file picker and reports the outcome only through events.
 * ShowFilePickerAsync records which screen asked, waits for the pick, enforces the size limit and
 * raises either FileChosenFromPicker with an open stream or PickerCanceled. SaveFileToAppFolder
 * copies a chosen file into the app's private storage under a new name, and
 * GetFileDataFromAppFolder reopens that copy later.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.Files;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.FilePicker
{
    /// <summary>
    /// Lets the user pick one file for the screen of ViewModelSourceType. A file over the size limit
    /// is refused like a cancelled pick.
    /// </summary>
    public class FilePickerClient : IFilePickerClient
    {
        const string AppFolderName = "files";

        /// <summary>
        /// Overwritten by every ShowFilePickerAsync call and attached to every FileChosenFromPicker
        /// event, including those raised directly through RaiseFileChosenFromPicker.
        /// </summary>
        public Type ViewModelSourceType { get; set; }

        public event EventHandler<FileChosenFromPickerEventArgs> FileChosenFromPicker;

        public event EventHandler PickerCanceled;

        /// <summary>
        /// Being async void, it cannot be awaited and its outcome comes back only through the
        /// events; exceptions are caught inside.
        /// </summary>
        public async void ShowFilePickerAsync(Type viewModelSourceType, long maxFileSize)
        {
            ViewModelSourceType = viewModelSourceType;
            try
            {
                var file = await Xamarin.Essentials.FilePicker.PickAsync();
                // The size is read from disk through FullPath.
                var size = file == null ? 0 : new FileInfo(file.FullPath).Length;
                // A maxFileSize of zero or below means no limit; with a limit of 5000000, a
                // 6000000-byte file raises PickerCanceled.
                if (file == null || (maxFileSize > 0 && size > maxFileSize))
                {
                    PickerCanceled?.Invoke(this, EventArgs.Empty);
                    return;
                }

                // The data stream is opened here and not closed here, so it passes open to the
                // handlers.
                RaiseFileChosenFromPicker(new FileInfos
                {
                    Filename = Path.GetFileNameWithoutExtension(file.FileName),
                    Path = file.FullPath,
                    DataStream = await file.OpenReadAsync(),
                    MimeType = file.ContentType,
                    Extension = file.ContentType.GetExtension(),
                    MediaType = file.ContentType.ToMediaCenterType(),
                    Size = size
                });
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                PickerCanceled?.Invoke(this, EventArgs.Empty);
            }
        }

        public void RaiseFileChosenFromPicker(FileInfos mediaInfos)
        {
            FileChosenFromPicker?.Invoke(this, new FileChosenFromPickerEventArgs { FileInfos = mediaInfos, ViewModelSourceType = ViewModelSourceType });
        }

        /// <summary>
        /// Drops every handler on both events.
        /// </summary>
        public void ResetEventSubscriptions()
        {
            FileChosenFromPicker = null;
            PickerCanceled = null;
        }

        /// <summary>
        /// Copies the file into the app's own folder; Path then names the copy.
        /// </summary>
        public async Task<FileInfos> SaveFileToAppFolder(FileInfos fileInfos)
        {
            // Copies go under the app's FilesDir in a "files" subfolder, which is created if
            // missing.
            var folder = Path.Combine(AndroidService.Instance.Context.FilesDir.AbsolutePath, AppFolderName);
            Directory.CreateDirectory(folder);
            // The name is a new GUID followed by Extension as given, so repeated saves never
            // collide.
            var path = Path.Combine(folder, $"{Guid.NewGuid()}{fileInfos.Extension}");

            // DataStream is preferred and the file at Path is read only when there is none; both
            // streams are disposed after the copy, which closes the caller's stream.
            using (var source = fileInfos.DataStream as Stream ?? File.OpenRead(fileInfos.Path))
            using (var target = new FileStream(path, FileMode.Create))
            {
                await source.CopyToAsync(target);
            }

            // The same record is updated and returned, and DataStream is cleared because it has
            // been disposed.
            fileInfos.Path = path;
            fileInfos.DataStream = null;
            return fileInfos;
        }

        /// <summary>
        /// Opens the saved copy again; null when it is gone.
        /// </summary>
        public Task<FileInfos> GetFileDataFromAppFolder(FileInfos fileInfos)
        {
            // A null record, a null path or a missing file gives a null result.
            if (fileInfos?.Path == null || !File.Exists(fileInfos.Path))
                return Task.FromResult<FileInfos>(null);

            // A fresh stream is opened and left open for the caller, and the size is read again
            // from disk.
            fileInfos.DataStream = File.OpenRead(fileInfos.Path);
            fileInfos.Size = new FileInfo(fileInfos.Path).Length;
            return Task.FromResult(fileInfos);
        }
    }
}
