/*
 * Lists the files attached to a post in a popup. Picking a file runs the download command that the
 * post's screen passed in through Navigation, then the popup closes. The popup does no downloading
 * itself; it only relays the chosen file back to the caller's command.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
    /// <summary>
    /// The popup listing a post's attached files; picking one opens it through the post's own
    /// download command, then the popup closes.
    /// </summary>
    public class AttachedFilesViewModel : BaseViewModel<AttachedFilesViewModel.Navigation>
    {
        /// <summary>
        /// The whole navigation object is kept so the caller's download command can be reached when
        /// a file is picked.
        /// </summary>
        private Navigation _nav;
        private MvxObservableCollection<MediaFileViewModel> _files = new MvxObservableCollection<MediaFileViewModel>();

        public MvxObservableCollection<MediaFileViewModel> Files
        {
            get => _files;
            set => SetProperty(ref _files, value);
        }

        public IMvxAsyncCommand<MediaFileViewModel> DownloadAttachedFileCommand => new MvxAsyncCommand<MediaFileViewModel>(DoDownloadAttachedFile);

        public class Navigation
        {
            public Navigation(IEnumerable<MediaFileViewModel> files, IMvxAsyncCommand<MediaFileViewModel> downloadAttachedFileCommand)
            {
                Files = files;
                DownloadAttachedFileCommand = downloadAttachedFileCommand;
            }

            public IEnumerable<MediaFileViewModel> Files { get; }

            public IMvxAsyncCommand<MediaFileViewModel> DownloadAttachedFileCommand { get; }
        }

        protected override void PrepareImpl(Navigation parameter)
        {
            _nav = parameter;
            // The files are copied into a new observable collection. A null list becomes an empty
            // collection, so the view never binds to null.
            Files = new MvxObservableCollection<MediaFileViewModel>(parameter.Files ?? new List<MediaFileViewModel>());
        }

        /// <summary>
        /// Runs the caller's command if one was given and waits for it to finish. The popup then
        /// closes, whether or not a command was present.
        /// </summary>
        private async Task DoDownloadAttachedFile(MediaFileViewModel file)
        {
            if (_nav.DownloadAttachedFileCommand != null)
            {
                await _nav.DownloadAttachedFileCommand.ExecuteAsync(file);
            }

            await Close();
        }
    }
}
