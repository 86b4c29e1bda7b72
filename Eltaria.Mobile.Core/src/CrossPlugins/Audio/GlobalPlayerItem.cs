/*
 * Holds the bindable state of one audio item in a global player: session state, post id, display
 * name, account name, image, total duration and current position. Every setter stores its value
 * and raises a property-changed notification without comparing it to the old value, so bindings
 * refresh on each assignment, even an unchanged one.
 */
using System;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.CrossPlugins.Audio
{
    public class GlobalPlayerItem : MvxNotifyPropertyChanged
    {
        AudioSessionState _state;
        string _name;
        Guid _postId;
        string _socialAccountName;
        string _image;
        TimeSpan _duration;
        TimeSpan _currentDuration;

        public AudioSessionState State
        {
            get { return _state; }
            set
            {
                // IsPlaying has no setter and is computed from State, so this setter raises
                // IsPlaying as well. Any new property derived from State would need its own extra
                // notification here.
                _state = value;
                RaisePropertyChanged(() => State);
                RaisePropertyChanged(() => IsPlaying);
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public Guid PostId
        {
            get { return _postId; }
            set
            {
                _postId = value;
                RaisePropertyChanged(() => PostId);
            }
        }

        public string SocialAccountName
        {
            get { return _socialAccountName; }
            set
            {
                _socialAccountName = value;
                RaisePropertyChanged(() => SocialAccountName);
            }
        }

        public string Image
        {
            get { return _image; }
            set
            {
                _image = value;
                RaisePropertyChanged(() => Image);
            }
        }

        public TimeSpan Duration
        {
            get { return _duration; }
            set
            {
                _duration = value;
                RaisePropertyChanged(() => Duration);
            }
        }

        /// <summary>
        /// True only for AudioSessionState.Playing. Any other state, such as paused, reads false.
        /// </summary>
        public bool IsPlaying
        {
            get
            {
                return State == AudioSessionState.Playing;
            }
        }

        /// <summary>
        /// Playback position, kept apart from the total length in Duration. Each assignment raises
        /// its own notification, so frequent position updates do not refresh Duration bindings.
        /// </summary>
        public TimeSpan CurrentDuration
        {
            get { return _currentDuration; }
            set
            {
                _currentDuration = value;
                RaisePropertyChanged(() => CurrentDuration);
            }
        }
    }
}
