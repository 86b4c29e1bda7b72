/*
 * Renders an incoming voice message row and keeps it in step with its audio player view model. The
 * constructor finds the child views and sends taps on the play button to OnClick. Long-presses on
 * the button or the waveform go to the inherited OnLongClick, and incoming bubble styling is
 * applied. Bind subscribes to the player's PropertyChanged and draws the play icon, the duration
 * and a waveform adapter built from SoundWaveData. Later player notifications update the duration
 * and icon and move a CollectionChanged subscription onto PlayingSoundWaveData, whose changes
 * refresh the waveform; OnRecycled detaches both handlers so a reused row stops reacting to the
 * old message.
 */
using System.ComponentModel;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Audio;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using AndroidNative = Android;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
    #region IncomingAudioViewHolder

    [AndroidNative.Runtime.Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.viewholders.DialogIncomingAudioMessageViewHolder")]
    public class DialogIncomingAudioMessageViewHolder : BaseDialogIncomingViewHolder, Droid.Models.IOnViewHolderRecycled
    {
        private TextView _audioDurationView;
        private RecyclerView _audioWaveView;
        private ImageButton _playButton;
        /// <summary>
        /// Collection that currently has UpdateWave attached; kept so the handler can be removed
        /// when the player publishes a new collection or the row is recycled, and null while
        /// nothing is attached.
        /// </summary>
        private System.Collections.Specialized.INotifyCollectionChanged? _waveData;

        protected override CopyMessageActionType CopyMessageActionType => CopyMessageActionType.Sigle;

        /// <summary>
        /// Called by the Android runtime to wrap an existing Java object; it looks up no views, so
        /// the view fields stay unset on this path.
        /// </summary>
        public DialogIncomingAudioMessageViewHolder(IntPtr handle, AndroidNative.Runtime.JniHandleOwnership ownership)
            : base(handle, ownership)
        {
        }

        public DialogIncomingAudioMessageViewHolder(View itemView)
            : base(itemView)
        {
            // The inherited view fields are filled in alongside this class's own before InitBase
            // is called below.
            _playButton = itemView.FindViewById<ImageButton>(Resource.Id.playButton);
            _userImageView = itemView.FindViewById<CircleImageView>(Resource.Id.userImageView);
            _userNameView = itemView.FindViewById<TextView>(Resource.Id.userNameView);
            _audioDurationView = itemView.FindViewById<TextView>(Resource.Id.audioDurationView);
            _timeView = itemView.FindViewById<TextView>(Resource.Id.timeView);
            _reactionsView = itemView.FindViewById<ReactionsView>(Resource.Id.reactionsView);
            _answerView = itemView.FindViewById<ChatMessageInlaidAnswerView>(Resource.Id.answerView);
            _audioWaveView = itemView.FindViewById<RecyclerView>(Resource.Id.audioWaveView);

            // Removing before adding keeps at most one OnClick handler on the button, since
            // removing a handler that was never added does nothing.
            _playButton.Click -= OnClick;
            _playButton.Click += OnClick;

            _audioWaveView.LongClick -= OnLongClick;
            _audioWaveView.LongClick += OnLongClick;

            _playButton.LongClick -= OnLongClick;
            _playButton.LongClick += OnLongClick;

            InitBase();

            var bubbleLayout = itemView.FindViewById<View>(Resource.Id.bubbleLayout);

            bubbleLayout.FormatChatIncomingMessageAudioBubble();
            _audioDurationView.FormatChatMessageIncomingAudioDuration();

            _playButton.FormatChatIncomingMessageAudioButton();
        }

        public override void Bind(ChatDialogMessageViewModel message)
        {
            base.Bind(message);

            // Detach-then-attach leaves a single PlayerPropertyChanged subscription even if the
            // same message is bound to this row twice.
            if (_viewModel.PlayerViewModel != null)
            {
                _viewModel.PlayerViewModel.PropertyChanged -= PlayerPropertyChanged;
                _viewModel.PlayerViewModel.PropertyChanged += PlayerPropertyChanged;
            }

            // The icon starts as play on every bind whatever the current PlayerState; only a later
            // PlayerState notification or a tap changes it.
            BindPlayButton(Resource.Drawable.ic_play);
            // PlayerViewModel is read here with the null check used above.
            BindDuration(message.PlayerViewModel?.MediaDuration);
            BindAudioWave();
        }

        #region Drawing

        private void BindPlayButton(int resourceId)
        {
            _playButton.SetImageResource(resourceId);
        }

        private void BindDuration(string? duration)
        {
            _audioDurationView.SetText(duration, TextView.BufferType.Normal);
        }

        /// <summary>
        /// Each call builds a new AudioWaveRecyclerAdapter from SoundWaveData; with no
        /// PlayerViewModel the waveform's visibility is left as the previous bind set it.
        /// </summary>
        private void BindAudioWave()
        {
            if (_viewModel.PlayerViewModel != null)
            {
                if (_viewModel.PlayerViewModel.SoundWaveData != null)
                {
                    _audioWaveView.Visibility = ViewStates.Visible;
                    var adapter = new AudioWaveRecyclerAdapter(_audioWaveView, true);

                    adapter.SetSourceData(_viewModel.PlayerViewModel.SoundWaveData);

                    _audioWaveView.SetAdapter(adapter);
                }
                else
                {
                    // Hidden here; a later message with wave data shown in this holder makes it
                    // visible again.
                    _audioWaveView.Visibility = ViewStates.Gone;
                }
            }
        }

        #endregion

        #region PropertyChanged

        /// <summary>
        /// Each notification is checked against three property names in turn; other names are
        /// ignored.
        /// </summary>
        private void PlayerPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_viewModel.PlayerViewModel.MediaDuration))
            {
                BindDuration(_viewModel.PlayerViewModel.MediaDuration);
            }

            if (e.PropertyName == nameof(_viewModel.PlayerViewModel.PlayerState))
            {
                // stopped shows play, isPlaying and wasStopped both show pause, and any other
                // state leaves the icon as it is.
                switch (_viewModel.PlayerViewModel.PlayerState)
                {
                    case ChatAudioPlayerViewModel.State.stopped:
                        BindPlayButton(Resource.Drawable.ic_play);
                        break;

                    case ChatAudioPlayerViewModel.State.isPlaying:
                    case ChatAudioPlayerViewModel.State.wasStopped:
                            BindPlayButton(Resource.Drawable.ic_pause);
                        break;
                }
            }

            // The adapter is given data built from the new playing collection, then UpdateWave is
            // moved from the old collection to the new one so only the latest collection drives
            // redraws.
            if (e.PropertyName == nameof(_viewModel.PlayerViewModel.PlayingSoundWaveData))
            {
                (_audioWaveView.GetAdapter() as AudioWaveRecyclerAdapter)?.UpdateData(new(_viewModel.PlayerViewModel?.PlayingSoundWaveData!));

                if (_waveData != null)
                    _waveData.CollectionChanged -= UpdateWave;
                _waveData = _viewModel.PlayerViewModel.PlayingSoundWaveData;
                _waveData.CollectionChanged += UpdateWave;
            }
        }

        #endregion

        /// <summary>
        /// Every change to the playing collection rebuilds the adapter data and smooth-scrolls to
        /// the last index, so with 40 entries it scrolls to position 39 and the newest bar stays in
        /// view.
        /// </summary>
        private void UpdateWave(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (_viewModel?.PlayerViewModel?.PlayingSoundWaveData != null)
            {
                (_audioWaveView.GetAdapter() as AudioWaveRecyclerAdapter)?.UpdateData(new(_viewModel.PlayerViewModel?.PlayingSoundWaveData!));

                var count = _viewModel.PlayerViewModel.PlayingSoundWaveData.Count;

                _audioWaveView.SmoothScrollToPosition(count-1);
            }
        }

        #region IOnViewHolderRecycled

        /// <summary>
        /// The icon is chosen from the state before the command runs: isPlaying or wasStopped shows
        /// pause, anything else shows play; any PlayerState notification that follows
        /// StartPlayingCommand is handled by PlayerPropertyChanged.
        /// </summary>
        public void OnClick(object? sender, EventArgs e)
        {
            if (_viewModel?.PlayerViewModel != null)
            {
                var resourceId = Resource.Drawable.ic_play;

                if (_viewModel.PlayerViewModel.PlayerState == ChatAudioPlayerViewModel.State.isPlaying ||
                    _viewModel.PlayerViewModel.PlayerState == ChatAudioPlayerViewModel.State.wasStopped)
                {
                    resourceId = Resource.Drawable.ic_pause;
                }

                BindPlayButton(resourceId);

                _viewModel.PlayerViewModel.StartPlayingCommand.Execute();
            }

        }

        /// <summary>
        /// Removes the player subscription and the waveform collection handler.
        /// </summary>
        public override void OnRecycled()
        {
            base.OnRecycled();

            if (_viewModel?.PlayerViewModel != null)
            {
                _viewModel.PlayerViewModel.PropertyChanged -= PlayerPropertyChanged;
            }

            // Clearing the field means the next PlayingSoundWaveData notification does not try to
            // detach from a collection that belonged to the earlier message.
            if (_waveData != null)
            {
                _waveData.CollectionChanged -= UpdateWave;
                _waveData = null;
            }
        }

        #endregion
    }

    #endregion IncomingAudioViewHolder
}
