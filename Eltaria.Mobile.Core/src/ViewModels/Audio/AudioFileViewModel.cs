/*
 * Holds the bindable data for one audio track in the shared playlist. Its constructor copies the
 * source URL, type and duration from an AudioFileSdo and records the owning post's id. Each
 * property setter goes through SetProperty, which raises a change notification only when the value
 * differs. GlobalPlayerPlaylistViewModel reads IsCurrentlyPlaying to choose the now-playing
 * section and Order to sort the up-next section.
 */
using System;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Base;
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Audio
{
    public class AudioFileViewModel : BaseViewModel
    {
        /// <summary>
        /// Id of the post the track came from; the detail player opens this post when asked to show
        /// its source.
        /// </summary>
        private Guid _postId;
        private string _url;
        private string _trackName;
        private string _imageUrl;
        private string _socialAccountName;
        private string _type;
        private TimeSpan? _duration;
        private bool _isCurrentlyPlaying;
        private int _order;

        #region Constructors

        public AudioFileViewModel()
        { }

        /// <summary>
        /// TrackName, ImageUrl, SocialAccountName, IsCurrentlyPlaying and Order stay at their
        /// defaults here, so they must be set after construction.
        /// </summary>
        public AudioFileViewModel(AudioFileSdo audioFileSdo, System.Guid postId)
        {
            Url = audioFileSdo.Url;
            Type = audioFileSdo.Type;
            Duration = audioFileSdo.Duration;
            PostId = postId;
        }

        #endregion

        public Guid PostId
        {
            get => _postId;
            set => SetProperty(ref _postId, value);
        }

        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        public string TrackName
        {
            get => _trackName;
            set => SetProperty(ref _trackName, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public string SocialAccountName
        {
            get => _socialAccountName;
            set => SetProperty(ref _socialAccountName, value);
        }

        public string Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        public TimeSpan? Duration
        {
            get => _duration;
            set => SetProperty(ref _duration, value);
        }

        /// <summary>
        /// True for at most the first such item the playlist screen finds; that item goes in the
        /// now-playing section.
        /// </summary>
        public bool IsCurrentlyPlaying
        {
            get => _isCurrentlyPlaying;
            set => SetProperty(ref _isCurrentlyPlaying, value);
        }

        /// <summary>
        /// Sort key for the up-next section; smaller values are listed first.
        /// </summary>
        public int Order
        {
            get => _order;
            set => SetProperty(ref _order, value);
        }
    }
}
