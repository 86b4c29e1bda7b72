/*
 * Builds a sectioned view of AudioService.Playlist. The item marked IsCurrentlyPlaying goes in a
 * "currently playing" section at index 0, and all other items, sorted by Order, go in an
 * "incoming" section. Existing sections are found by title and have their Items replaced; missing
 * ones are inserted at the front or appended. The build runs on initialize, on each view
 * appearance, and on each PlaylistUpdated event while the view is shown. The play and delete
 * commands hand the item to AudioService; delete also removes the item from the local up-next
 * section right away.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.Services.Audio;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Audio
{
    /// <summary>
    /// Shows the playlist as section 0 "now playing" and section 1 "up next". The up-next section
    /// is matched by title, as it sits at index 0 while nothing is playing.
    /// </summary>
    public class GlobalPlayerPlaylistViewModel : BaseViewModel
    {
        /// <summary>
        /// Created empty in InitializeLogic. SetupPlaylist calls Any and Insert on it, so it must
        /// exist before any rebuild.
        /// </summary>
        private SocObservableCollection<PlaylistSection> _playlist;

        /// <summary>
        /// A plain class with no change notification, so replacing Items on it does not notify
        /// bindings by itself.
        /// </summary>
        public class PlaylistSection
        {
            public string SectionTitle { get; set; }

            public SocObservableCollection<AudioFileViewModel> Items { get; set; }
        }

        #region Overrides of BaseViewModel

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // The subscription exists only between appearing and disappearing. Initialize builds
            // the list once without subscribing.
            RegisterEvents();
            SetupPlaylist(AudioService.Instance.Playlist);
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();

            DoViewDisappeared();
        }

        #endregion

        public IMvxCommand<AudioFileViewModel> PlayItemCommand => new MvxCommand<AudioFileViewModel>(DoPlayItem);

        public IMvxCommand<AudioFileViewModel> DeleteItemCommand => new MvxCommand<AudioFileViewModel>(DoDeleteItem);

        public SocObservableCollection<PlaylistSection> Playlist
        {
            get => _playlist;
            set => SetProperty(ref _playlist, value);
        }

        /// <summary>
        /// The collection is created before SetupPlaylist, which adds sections into it rather than
        /// replacing it.
        /// </summary>
        private Task InitializeLogic()
        {
            var servicePlaylist = AudioService.Instance.Playlist;

            // initialize collection
            Playlist = new SocObservableCollection<PlaylistSection>();

            SetupPlaylist(servicePlaylist);

            return Task.CompletedTask;
        }

        private void RegisterEvents()
        {
            AudioService.Instance.PlaylistUpdated += AudioService_PlaylistUpdated;
        }

        private void UnregisterEvents()
        {
            AudioService.Instance.PlaylistUpdated -= AudioService_PlaylistUpdated;
        }

        private void DoViewDisappeared()
        {
            UnregisterEvents();
        }

        private void AudioService_PlaylistUpdated(object sender, SocObservableCollection<Eltaria.Mobile.Core.ViewModels.Audio.AudioFileViewModel> updatedPlaylist)
        {
            SetupPlaylist(updatedPlaylist);
        }

        /// <summary>
        /// Example: A (Order 2), B (playing), C (Order 1) gives section 0 = [B] and section 1 = [C,
        /// A]. When nothing is playing, no now-playing section is inserted, and the up-next section
        /// is added at index 0.
        /// </summary>
        private void SetupPlaylist(IEnumerable<AudioFileViewModel> servicePlaylist)
        {
            var currentlyPlaying = servicePlaylist.FirstOrDefault(i => i.IsCurrentlyPlaying);

            // first section -> currently playing
            if (currentlyPlaying != null)
            {
                SocObservableCollection<AudioFileViewModel> currentlyCollection = new SocObservableCollection<AudioFileViewModel> { currentlyPlaying };

                // The title check at index 0 lets a repeat rebuild replace the items of the
                // existing now-playing section instead of inserting a second one.
                if (Playlist.Any() && Playlist.ElementAt(0)?.SectionTitle == GlobalPlayer.TxtCurrentlyPlayingTitle)
                {
                    Playlist.ElementAt(0).Items = new SocObservableCollection<AudioFileViewModel>(currentlyCollection);
                }
                else
                {
                    Playlist.Insert(0, new PlaylistSection
                    {
                        SectionTitle = GlobalPlayer.TxtCurrentlyPlayingTitle,
                        Items = currentlyCollection
                    });
                }
            }

            // second section -> to be played
            var nextUpItems = servicePlaylist.Where(f => !f.IsCurrentlyPlaying).OrderBy(f => f.Order);

            // nextUpItems is a deferred LINQ query, so it runs once for Any and again when the new
            // collection is built.
            if (nextUpItems.Any())
            {
                // The ?. guards against null entries in the section list.
                var nextUpSection = Playlist.FirstOrDefault(s => s?.SectionTitle == GlobalPlayer.TxtIncomingTitle);
                if (nextUpSection != null)
                {
                    nextUpSection.Items = new SocObservableCollection<AudioFileViewModel>(nextUpItems);
                }
                else
                {
                    Playlist.Add(new PlaylistSection { SectionTitle = GlobalPlayer.TxtIncomingTitle, Items = new SocObservableCollection<AudioFileViewModel>(nextUpItems) });
                }
            }

            // Sections do not notify when their Items are swapped, so the whole Playlist property
            // is raised to make bindings re-read it.
            RaisePropertyChanged(() => Playlist);
        }

        /// <summary>
        /// Only hands the item to AudioService. The sections change when the service's
        /// PlaylistUpdated event reaches this view.
        /// </summary>
        private void DoPlayItem(AudioFileViewModel vm)
        {
            AudioService.Instance.PlayFileFromPlaylist(vm);
        }

        /// <summary>
        /// The item is removed only from the up-next section locally, never from the now-playing
        /// section, before the service removes it from the real playlist.
        /// </summary>
        private void DoDeleteItem(AudioFileViewModel vm)
        {
            // update UI
            if (Playlist.Any())
            {
                // The up-next section is found by title, as its index depends on whether
                // something is playing.
                var section = Playlist.FirstOrDefault(s => s?.SectionTitle == GlobalPlayer.TxtIncomingTitle);

                if (section is not null)
                {
                    section.Items.Remove(vm);
                }
            }

            // update service
            AudioService.Instance.RemoveFromPlaylist(vm);
        }
    }
}
