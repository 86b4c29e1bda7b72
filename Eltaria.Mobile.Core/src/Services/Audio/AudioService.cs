/*
 * Keeps one shared playlist of audio files and tells the global player what to play. Each file
 * carries an Order, where 0 is the front, and an IsCurrentlyPlaying flag. The navigation methods
 * rewrite these orders and then rebuild the collection sorted by Order. Assigning Playlist moves
 * the change handler to the new collection and raises PlaylistUpdated, and edits to the collection
 * raise it too, so listeners hear about each change. Removal keeps the last removed file and its
 * old position so that one undo can put it back.
 */
namespace Eltaria.Mobile.Core.Services.Audio
{
    using Eltaria.Mobile.Common.Models.ToastMessaging;
    using CrossPlugins;
    using EmbeddedResources;
    using MvvmCrossElements;
    using Eltaria.Mobile.Core.ViewModels.Audio;
    using Notifications;
    using System;
    using System.Collections.Specialized;
    using System.Linq;

    public class AudioService : ServiceBase
    {
        #region Singleton Management

        /// <summary>
        /// Created lazily by Instance, with Instancelock guarding the creation.
        /// </summary>
        private static AudioService _instance;
        private static readonly object Instancelock = new object();

        public static AudioService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        // Checked again inside the lock so that two threads which both saw null
                        // before locking do not each create a service.
                        if (_instance == null)
                        {
                            _instance = new AudioService();
                        }
                    }
                }

                return _instance;
            }
        }

        #endregion
        /// <summary>
        /// Raised with the current collection whenever the collection is replaced or changed, and
        /// several editing methods also raise it explicitly.
        /// </summary>
        public EventHandler<SocObservableCollection<AudioFileViewModel>> PlaylistUpdated;

        private SocObservableCollection<AudioFileViewModel> _playlist;
        public SocObservableCollection<AudioFileViewModel> Playlist
        {
            get { return _playlist; }
            private set
            {
                if (_playlist != null)
                {
                    // Detaches from the old collection so that edits to it no longer raise
                    // PlaylistUpdated.
                    _playlist.CollectionChanged -= _playlist_CollectionChanged;
                }
                _playlist = value;
                if (_playlist != null)
                {
                    _playlist.CollectionChanged += _playlist_CollectionChanged;
                }
                // Fires after the handler has moved, so a listener that reads Playlist sees the
                // new collection.
                PlaylistUpdated?.Invoke(this, _playlist);
            }
        }

        /// <summary>
        /// True only when there are at least two files; a null playlist counts as zero.
        /// </summary>
        public bool CanNavigateThroughPlaylist => (Playlist?.Count ?? 0) > 1;

        private void _playlist_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            PlaylistUpdated?.Invoke(this, Playlist);
        }

        /// <summary>
        /// Recomputed on every read by scanning for the flagged file; it is null when nothing is
        /// flagged or the playlist is null.
        /// </summary>
        private AudioFileViewModel _currentlyPlayingFile => Playlist?.FirstOrDefault(f => f.IsCurrentlyPlaying);
        /// <summary>
        /// Set by RemoveFromPlaylist for UndoRemoveLastFromPlaylist, together with the position the
        /// file held before removal; only the latest removal is kept.
        /// </summary>
        private AudioFileViewModel _lastDeletedItem;
        private int _lastDeletedIndex;
        
        public AudioService()
        {
            Playlist = new SocObservableCollection<AudioFileViewModel>();
        }

        public void PlayAudioFile(AudioFileViewModel audioFileViewModel)
        {
            // Discards the whole queue: the file becomes the only entry, sits at the front and is
            // flagged as playing.
            audioFileViewModel.Order = 0;
            audioFileViewModel.IsCurrentlyPlaying = true;

            Playlist = new SocObservableCollection<AudioFileViewModel>();
            Playlist.Add(audioFileViewModel);
            XService.Instance.GlobalPlayerClient.StartPlayer(audioFileViewModel);
        }

        public void AddToPlayList(AudioFileViewModel audioFileViewModel)
        {
            if (Playlist == null)
            {
                Playlist = new SocObservableCollection<AudioFileViewModel>();
            }

            audioFileViewModel.IsCurrentlyPlaying = false;

            // A file that is already queued is not added again, and the user is told by a toast
            // instead.
            if (Playlist.Contains(audioFileViewModel))
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, GlobalPlayer.TxtAlreadyInPlaylist,
                    MvxMsgToast.ToastLength.Short);
            }
            else
            {
                // Appends after the highest Order, so orders 0,1,4 give 5; an empty list starts at
                // 0.
                var nextOrder = Playlist.Any() ? Playlist.Max(f => f.Order) + 1 : 0;
                audioFileViewModel.Order = nextOrder;
                Playlist.Add(audioFileViewModel);

                // The first file of a fresh queue is handed to the player with false as the second
                // argument, then flagged as playing.
                if (Playlist.Count == 1)
                {
                    XService.Instance.GlobalPlayerClient.StartPlayer(audioFileViewModel, false);
                    audioFileViewModel.IsCurrentlyPlaying = true;
                }

                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, GlobalPlayer.TxtAddedToPlaylist,
                    MvxMsgToast.ToastLength.Short);
            }

            PlaylistUpdated?.Invoke(this, Playlist);
        }

        public void PlayNextFile()
        {
            // && binds tighter than ||, so the last test means exactly one file that is also the
            // flagged one; a lone unflagged file still goes through.
            if (Playlist == null || Playlist.Any() == false || Playlist.Count == 1 && Playlist.FirstOrDefault() == _currentlyPlayingFile)
            {
                return;
            }

            // Rotates forward from the flagged file, or from the file at Order 0 when none is
            // flagged. With orders 0,1,2, decrementing gives -1,0,1 and that file moves to max,
            // giving 2,0,1, so the old second file plays.
            var max = Playlist.Any() ? Playlist.Max(f => f.Order) : 0;
            var current = _currentlyPlayingFile ?? Playlist.FirstOrDefault(f => f.Order == 0);

            foreach (var f in Playlist)
            {
                f.Order--;
            }

            current.Order = max;
            current.IsCurrentlyPlaying = false;
            // After the shift, the file that held Order 1 now holds 0 and becomes the one to play.
            var nextFile = Playlist.FirstOrDefault(f => f.Order == 0);
            nextFile.IsCurrentlyPlaying = true;

            // Rebuilding through the setter re-sorts by the new orders and raises PlaylistUpdated
            // before playback starts.
            Playlist = new SocObservableCollection<AudioFileViewModel>(Playlist.OrderBy(f => f.Order).ToList());
            XService.Instance.GlobalPlayerClient.StartPlayer(nextFile);
        }

        public void PlayPreviousFile()
        {
            if (Playlist == null || Playlist.Any() == false || Playlist.Count == 1 && Playlist.FirstOrDefault() == _currentlyPlayingFile)
            {
                return;
            }

            foreach (var f in Playlist)
            {
                // Shifts every file back by one; the last file is then moved to the front below.
                f.Order++;
            }

            // Gives the highest Order from before the increment: orders 0,1,2 become 1,2,3 and max
            // is 2.
            var max = Playlist.Any() ? Playlist.Max(f => f.Order) - 1 : 0;

            if (_currentlyPlayingFile != null)
            {
                _currentlyPlayingFile.IsCurrentlyPlaying = false;
            }
            // ElementAt picks by position in the collection, so this relies on the collection
            // being sorted with orders 0 to n-1. With 1,2,3, position 2 holds the file that had
            // Order 2. It gets Order 0, giving 1,2,0, so the old last file plays first.
            var previousFile = Playlist.ElementAt(max);
            previousFile.Order = 0;
            previousFile.IsCurrentlyPlaying = true;

            Playlist = new SocObservableCollection<AudioFileViewModel>(Playlist.OrderBy(f => f.Order).ToList());
            XService.Instance.GlobalPlayerClient.StartPlayer(previousFile);
        }

        public void PlayFileFromPlaylist(AudioFileViewModel file)
        {
            // Also skips files that are not in the list, and a one-file list whose file is already
            // flagged.
            if (Playlist == null || Playlist.Any() == false || (Playlist.Count == 1 && Playlist.FirstOrDefault() == _currentlyPlayingFile)
                || !Playlist.Contains(file))
            {
                return;
            }

            if (_currentlyPlayingFile != null)
            {
                _currentlyPlayingFile.IsCurrentlyPlaying = false;
            }
            // Looks the entry up by Url, so the instance that gets flagged and moved is the one
            // held in the list.
            var f = Playlist.FirstOrDefault(f1 => f1.Url == file.Url);
            f.IsCurrentlyPlaying = true;

            // Moves the chosen file to Order 0. Later files shift down by its Order, and earlier
            // ones become max minus their Order. With orders 0,1,2,3, the chosen file at 2 and max
            // 3, the orders become 3,2,0,1, so the sequence is the chosen file, the old last, the
            // old second, then the old first.
            var max = Playlist.Max(f1 => f1.Order);
            foreach (var g in Playlist)
            {
                if (g.Order < f.Order)
                {
                    g.Order = max - g.Order;
                }
                else if (g.Order > f.Order)
                {
                    g.Order = g.Order - f.Order;
                }
            }

            f.Order = 0;
            Playlist = new SocObservableCollection<AudioFileViewModel>(Playlist.OrderBy(f1 => f1.Order).ToList());
            XService.Instance.GlobalPlayerClient.StartPlayer(f);
            PlaylistUpdated?.Invoke(this, Playlist);
        }

        public void ClearPlaylist()
        {
            // Replacing the playlist with a new empty collection raises PlaylistUpdated through
            // the setter, and the next line raises it again.
            Playlist = new SocObservableCollection<AudioFileViewModel>();
            PlaylistUpdated?.Invoke(this, Playlist);
        }

        public void RemoveFromPlaylist(AudioFileViewModel audioFileViewModel)
        {
            if (!Playlist.Contains(audioFileViewModel))
            {
                return;
            }

            // The position is recorded before removal so that an undo can return the file to the
            // same place.
            _lastDeletedIndex = Playlist.IndexOf(audioFileViewModel);
            if (Playlist.Remove(audioFileViewModel))
            {
                _lastDeletedItem = audioFileViewModel;
            }
            Playlist = new SocObservableCollection<AudioFileViewModel>(Playlist.OrderBy(f => f.Order).ToList());
            // After sorting, each Order is reset to its position, which closes the gap: removing
            // the middle of 0,1,2 leaves 0,2, which becomes 0,1.
            foreach (var f in Playlist)
            {
                f.Order = Playlist.IndexOf(f);
            }

            PlaylistUpdated?.Invoke(this, Playlist);
        }

        public void ChangeFilePosition(int oldIndex, int newIndex)
        {
            // Caller indices are one below collection positions, so an index of -1 addresses
            // position 0; for example, (0, 2) moves the file at position 1 to position 3.
            Playlist.Move(oldIndex + 1, newIndex + 1);
            // Orders are renumbered to match positions so that the navigation methods see a
            // contiguous 0 to n-1 sequence.
            foreach(var f in Playlist)
            {
                f.Order = Playlist.IndexOf(f);
            }
            PlaylistUpdated?.Invoke(this, Playlist);
        }

        public void UndoRemoveLastFromPlaylist()
        {
            // There is nothing to undo when no file was removed or the file is already back in the
            // list.
            if(Playlist == null || Playlist.Contains(_lastDeletedItem) || _lastDeletedItem == null)
            {
                return;
            }
            // Restored unflagged and appended at the end, then moved back toward its old place.
            _lastDeletedItem.IsCurrentlyPlaying = false;
            Playlist.Add(_lastDeletedItem);
            if (Playlist.Count == 1)
            {
                XService.Instance.GlobalPlayerClient.StartPlayer(_lastDeletedItem,false);
            }
            // Moves the appended file from the last position to its old position, capped at the
            // end. Restoring into a list of 4 with old index 1 calls (2, 0), which
            // ChangeFilePosition turns into Move(3, 1).
            ChangeFilePosition(Playlist.Count - 2, Math.Min(_lastDeletedIndex, Playlist.Count - 1) - 1);
            PlaylistUpdated?.Invoke(this, Playlist);
        }
    }
}
