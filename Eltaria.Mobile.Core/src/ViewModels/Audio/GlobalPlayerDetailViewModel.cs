/*
 * Drives the full-screen player. On top of the base player mirroring, it also subscribes to
 * AudioService.PlaylistUpdated to keep ShouldDisplayNextAndPrevious equal to
 * AudioService.CanNavigateThroughPlaylist. Its commands forward to the global player client (seek,
 * step back or forward by 10, clear) or to AudioService (next and previous file), or they navigate
 * to the playlist screen or to the post that owns the current track. The parent view model,
 * received through the Navigation parameter, decides how that post is shown.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Audio;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;

namespace Eltaria.Mobile.Core.ViewModels.Audio
{
    public class GlobalPlayerDetailViewModel : BaseGlobalPlayerViewModel<GlobalPlayerDetailViewModel.Navigation>
    {
        private bool _shouldDisplayNextAndPrevious;

        /// <summary>
        /// The float from the view is passed to SetProgress unchanged.
        /// </summary>
        public IMvxCommand<float> SetProgressCommand => new MvxCommand<float>(DoSetProgress);

        public IMvxCommand NextCommand => new MvxCommand(DoNext);

        public IMvxCommand PreviousCommand => new MvxCommand(DoPrevious);

        public IMvxAsyncCommand ShowPlaylistCommand => new MvxAsyncCommand(DoShowPlaylist);

        public IMvxCommand BackwardCommand => new MvxCommand(DoBackward);

        public IMvxCommand ForwardCommand => new MvxCommand(DoForward);

        public IMvxCommand ClearPlayerCommand => new MvxCommand(DoClearPlayer);

        public IMvxCommand GoToPostDetailCommand => new MvxCommand(DoGoToPostDetail);

        public bool ShouldDisplayNextAndPrevious
        {
            get => _shouldDisplayNextAndPrevious;
            set => SetProperty(ref _shouldDisplayNextAndPrevious, value);
        }

        /// <summary>
        /// Used by DoGoToPostDetail to reuse an open post detail screen instead of opening a new
        /// one.
        /// </summary>
        public MvxViewModel ParentVm { get; private set; }

        #region Overrides of BaseGlobalPlayerViewModel<Navigation>

        protected override void PrepareImpl(Navigation parameter)
        {
            ParentVm = parameter.ParentVm;
        }

        /// <summary>
        /// The base call subscribes through the overridden RegisterEvents, so the playlist handler
        /// is attached before the flag is first computed.
        /// </summary>
        protected override Task InitializeLogic()
        {
            base.InitializeLogic();

            UpdatePlaylistRelatedValues();

            return Task.CompletedTask;
        }

        /// <summary>
        /// The flag is read again because playlist updates that arrived while the view was hidden
        /// were not received.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();

            UpdatePlaylistRelatedValues();
        }

        /// <summary>
        /// The playlist subscription is added and removed alongside the player ones, so the base
        /// remove-then-add on appearing also keeps it single.
        /// </summary>
        protected override void RegisterEvents()
        {
            base.RegisterEvents();
            AudioService.Instance.PlaylistUpdated += AudioService_PlaylistUpdated;
        }

        protected override void UnregisterEvents()
        {
            base.UnregisterEvents();
            AudioService.Instance.PlaylistUpdated -= AudioService_PlaylistUpdated;
        }

        #endregion

        private void AudioService_PlaylistUpdated(object sender, MvvmCross.ViewModels.MvxObservableCollection<AudioFileViewModel> e)
        {
            UpdatePlaylistRelatedValues();
        }

        private void UpdatePlaylistRelatedValues()
        {
            ShouldDisplayNextAndPrevious = AudioService.Instance.CanNavigateThroughPlaylist;
        }

        private void DoSetProgress(float progress)
        {
            XService.Instance.GlobalPlayerClient.SetProgress(progress);
        }

        private void DoNext()
        {
            AudioService.Instance.PlayNextFile();
        }

        private void DoPrevious()
        {
            AudioService.Instance.PlayPreviousFile();
        }

        private void DoBackward()
        {
            // Both skip commands pass the same fixed step of 10 to the player client.
            XService.Instance.GlobalPlayerClient.BackwardPlayer(10);
        }

        private void DoForward()
        {
            XService.Instance.GlobalPlayerClient.ForwardPlayer(10);
        }

        private Task DoShowPlaylist()
        {
            return NavigationService.Instance.Navigate<GlobalPlayerPlaylistViewModel>();
        }

        /// <summary>
        /// Clears the player before closing this screen. Being async void, any exception from Close
        /// is not returned to the command.
        /// </summary>
        private async void DoClearPlayer()
        {
            XService.Instance.GlobalPlayerClient.ClearPlayer();

            await Close();
        }

        private async void DoGoToPostDetail()
        {
            // if there is no item
            if (CurrentItem == null) return;

            // close first
            await Close();

            // if same parent, just change detail
            if (ParentVm is PostDetailV2ViewModel parentVmV2)
            {
                // When opened from a PostDetailV2ViewModel, that screen is told to switch to the
                // current post's id, and no fetch is done.
                await parentVmV2.ChangeDetailCommand.ExecuteAsync(CurrentItem.PostId);

                return;
            }

            // fetch by Id
            var postByIdSdo = await PostService.Instance.GetByIdAsync(CurrentItem.PostId, CancellationToken);
            // The fetched post is turned into the view model that PostDetailNavigation.Create
            // expects.
            var postVm = postByIdSdo.ToPostMoblockViewModel(Guid.Empty, typeof(GlobalPlayerDetailViewModel));

            // detail type and parent display
            var detailNavigation = PostDetailNavigation.Create(postVm, postVm.BookmarkInfos);

            //navigate to post detail
            await PostDetailService.Instance.ShowDetail(detailNavigation,
                _ => { },
                false,
                CancellationToken,
                true,
                false);
        }

        /// <summary>
        /// Navigation parameter carrying the view model that opened the player.
        /// </summary>
        public class Navigation
        {
            public Navigation(MvxViewModel parentVm)
            {
                ParentVm = parentVm;
            }

            public MvxViewModel ParentVm { get; set; }
        }
    }
}
