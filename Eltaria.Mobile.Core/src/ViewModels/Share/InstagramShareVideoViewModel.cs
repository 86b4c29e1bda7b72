/*
 * Downloads the post's best-quality video into the app's cache directory, hands the file to the
 * Instagram client, then closes the dialog. IsDownloading both drives the view and stops a second
 * download from starting. Two messenger messages reach the view from here: one when the download
 * starts, so cancelling is blocked, and one on failure, so the dialog closes without a Done
 * result.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Maui.Storage;
using MvvmCross.Commands;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Share;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;

namespace Eltaria.Mobile.Core.ViewModels.Share
{
    /// <summary>
    /// Dialog downloading the post's video, at its best quality, to hand it to Instagram. It closes
    /// with Done once Instagram got the video, Cancel when the user leaves before the download.
    /// </summary>
    public class InstagramShareVideoViewModel : BaseViewModel<InstagramShareVideoViewModel.Navigation, EnumResult>
    {
        private bool _isDownloading;

        public Navigation Nav { get; set; }

        /// <summary>
        /// The four labels are read from embedded resources on each access.
        /// </summary>
        public string AgreementLabel => EmbeddedResources.Share.TxtDownloadInstagramVideoAgreementLabel;

        public string DownloadLabel => EmbeddedResources.Share.TxtInstagramDownloadVideoButtonLabel;

        public string DownloadingLabel => EmbeddedResources.Share.TxtInstagramDownloadingVideoLabel;

        public string CancelLabel => EmbeddedResources.Share.TxtInstagramDownloadVideoCancelLabel;

        public bool IsDownloading
        {
            get => _isDownloading;
            set => SetProperty(ref _isDownloading, value);
        }

        public IMvxAsyncCommand DownloadCommand => new MvxAsyncCommand(DoDownload);

        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(DoCancel);

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        /// <summary>
        /// Once the download starts it can no longer be cancelled; a failed download closes the
        /// dialog.
        /// </summary>
        private async Task DoDownload()
        {
            // A missing post, video, quality info or source anywhere in the chain gives null, and
            // the command then does nothing.
            var source = Nav?.Post?.MainVideo?.BinaryBestQualityInfos?.SourceUri;
            // The IsDownloading check stops a second tap from starting a second download while the
            // first runs.
            if (source == null || IsDownloading)
            {
                return;
            }

            IsDownloading = true;
            // Published before any network work, so the view blocks cancelling from the moment the
            // download starts.
            EltariaMvxMessenger.Instance.Publish(new InstagramDownloadingNotCancelableMessage(this));
            try
            {
                // The file is named after the video's MedId, so a video with MedId "abc" always
                // goes to "abc.mp4" and File.Create overwrites an earlier copy.
                var path = Path.Combine(FileSystem.CacheDirectory, $"{Nav.Post.MainVideo.MedId}.mp4");
                // The using blocks close the file before ShareVideo runs, so Instagram gets the
                // complete file.
                using (var client = new HttpClient())
                using (var stream = await client.GetStreamAsync(source))
                using (var file = File.Create(path))
                {
                    await stream.CopyToAsync(file);
                }

                // Done is returned only after ShareVideo completes; if it throws, the catch closes
                // the dialog through the message instead.
                await XService.Instance.InstagramClient.ShareVideo(path);
                await NavigationService.Instance.Close(this, new EnumResult(SimpleResultType.Done));
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                EltariaMvxMessenger.Instance.Publish(new CloseInstagramShareVideoMessage(this));
            }
            finally
            {
                // Reset on both paths, including after the dialog has closed with Done.
                IsDownloading = false;
            }
        }

        private Task DoCancel()
        {
            return NavigationService.Instance.Close(this, new EnumResult(SimpleResultType.Cancel));
        }

        public class Navigation
        {
            public Navigation(EltariaPostSdo post, Type viewModelFromType)
            {
                Post = post;
                ViewModelFromType = viewModelFromType;
            }

            public EltariaPostSdo Post { get; set; }

            public Type ViewModelFromType { get; set; }
        }
    }
}
