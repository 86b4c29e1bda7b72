/*
 * Shows an outgoing voice message: a play/pause button, a duration label and a sound-wave strip,
 * all driven by the message's PlayerViewModel. Bind subscribes PlayerPropertyChanged to the player
 * and draws the starting state, and the handler then redraws only the part whose property changed.
 * During playback, changes to the playing wave collection reach the wave adapter through
 * UpdateWave, which also scrolls to the newest entry. OnRecycled removes the player subscription
 * and the adapter before the base cleanup.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Theme;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Audio;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.ViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
    [Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.viewholders.DialogOutcomingAudioMessageViewHolder")]
    class DialogOutcomingAudioMessageViewHolder : BaseDialogOutcomingViewHolder
    {
        RecyclerView _audioWaveView;
        TextView _durationView;
        ImageButton _playButton;

        /// <summary>
        /// Audio messages have no copy action.
        /// </summary>
        protected override CopyMessageActionType CopyMessageActionType => CopyMessageActionType.None;

        #region Constructors

        public DialogOutcomingAudioMessageViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DialogOutcomingAudioMessageViewHolder(View itemView) : base(itemView)
        {
            _acknowledgmentIcon = itemView.FindViewById<ImageView>(Resource.Id.messageAcknowledgmentCheckMark);
            _sendingFailedIcon = itemView.FindViewById<ImageView>(Resource.Id.messageSendingFailed);
            _playButton = itemView.FindViewById<ImageButton>(Resource.Id.playstopButton);
            _durationView = itemView.FindViewById<TextView>(Resource.Id.playTimeCounterLabel);
            _timeView = itemView.FindViewById<TextView>(Resource.Id.messageTimeLabel);
            _reactionsView = itemView.FindViewById<ReactionsView>(Resource.Id.reactionsView);
            _answerView = itemView.FindViewById<ChatMessageInlaidAnswerView>(Resource.Id.inlaidAnswerView);
            _audioWaveView = itemView.FindViewById<RecyclerView>(Resource.Id.audioWaveView);

            // A tap on the play button goes to OnClick, and long presses on the button or the wave
            // go to OnLongClick; each handler is removed before it is added so it is attached
            // once.
            _playButton.Click -= OnClick;
            _playButton.Click += OnClick;
            _playButton.LongClick -= OnLongClick;
            _playButton.LongClick += OnLongClick;
            _audioWaveView.LongClick -= OnLongClick;
            _audioWaveView.LongClick += OnLongClick;

            InitBase();

            var audioBubbleView = itemView.FindViewById<View>(Resource.Id.bubbleView);

            ThemeHelper.FormatChatOutcomingMessageAudioBubble(audioBubbleView);
            ThemeHelper.FormatChatMessageOutcomingAudioDuration(_durationView);
            ThemeHelper.FormatChatOutcomingMessageAudioButton(_playButton);
            ThemeHelper.FormatChatIncomingMessageTime(_timeView);
        }

        #endregion

        #region ChatDialogMessageViewHolder

        public override void Bind(ChatDialogMessageViewModel message)
        {
            base.Bind(message);
            if(_viewModel.PlayerViewModel != null) 
            {
                _viewModel.PlayerViewModel.PropertyChanged += PlayerPropertyChanged;
            }
            // A freshly bound row starts with the play icon whatever the player's state, and later
            // PlayerState changes switch it.
            BindPlayButton(Resource.Drawable.ic_play);
            // Reads PlayerViewModel with a null check, like the subscription just above.
            BindDuration(message.PlayerViewModel?.MediaDuration);
            BindAudioWave();
        }


        void PlayerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_viewModel.PlayerViewModel.MediaDuration))
            {
                BindDuration(_viewModel.PlayerViewModel.MediaDuration);
            }

            if (e.PropertyName == nameof(_viewModel.PlayerViewModel.PlayerState))
            {
                // Playing shows the pause icon, Idle and Paused show the play icon, and any other
                // state leaves the icon unchanged.
                switch (_viewModel.PlayerViewModel.PlayerState)
                {
                    case ChatAudioPlayerViewModel.State.Playing:
                        BindPlayButton(Resource.Drawable.ic_pause);
                        break;
                    case ChatAudioPlayerViewModel.State.Idle:
                    case ChatAudioPlayerViewModel.State.Paused:
                        BindPlayButton(Resource.Drawable.ic_play);
                        break;
                }
            }

            if (e.PropertyName == nameof(_viewModel.PlayerViewModel.SoundWaveData))
            {
                BindAudioWave();
            }

            if (e.PropertyName == nameof(_viewModel.PlayerViewModel.PlayingSoundWaveData))
            {
               (_audioWaveView.GetAdapter() as AudioWaveRecyclerAdapter)?.UpdateData(new List<float>(_viewModel.PlayerViewModel?.PlayingSoundWaveData));
                _viewModel.PlayerViewModel.PlayingSoundWaveData.CollectionChanged -= UpdateWave;
                _viewModel.PlayerViewModel.PlayingSoundWaveData.CollectionChanged += UpdateWave;
            }

            if(e.PropertyName == nameof(_viewModel.PlayerViewModel.IsLoading))
            {
                AnimateBlinkView(_viewModel.PlayerViewModel.IsLoading);
            }
        }

        private void UpdateWave(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs only when the player, its playing data, the wave view and an
            // AudioWaveRecyclerAdapter are all present; otherwise the change is ignored.
            if (_viewModel?.PlayerViewModel?.PlayingSoundWaveData is not null && _audioWaveView is not null && _audioWaveView?.GetAdapter() as AudioWaveRecyclerAdapter is AudioWaveRecyclerAdapter adapter)
            {
                adapter.UpdateData(new List<float>(_viewModel.PlayerViewModel?.PlayingSoundWaveData));
                // Scrolls to the last entry so the newest sample stays in view; for example, 40
                // samples scroll to position 39. An empty collection skips the scroll, since
                // position -1 is not valid.
                var itemCount = _viewModel.PlayerViewModel.PlayingSoundWaveData.Count;
                if (itemCount > 0)
                {
                    _audioWaveView.SmoothScrollToPosition(itemCount - 1);
                }
            }
        }


        private void BindPlayButton(int resourceId)
        {
            // The icon is wrapped before tinting so the theme's button color is applied to the
            // wrapped drawable that the button shows.
            var playIcon = ContextCompat.GetDrawable(AndroidService.Instance.Context, resourceId);
            var tintedDrawable = DrawableCompat.Wrap(playIcon);
            DrawableCompat.SetTint(tintedDrawable, ThemeService.Instance.ButtonsColor.ToAndroidColor());
            _playButton.SetImageDrawable(tintedDrawable);
        }

        void BindDuration(string duration)
        {
            _durationView.SetText(duration, TextView.BufferType.Normal);
        }

        public override void BindAcknownledgmentIcon(Guid messageId, BaseMessageViewModel.State messageState)
        {
            base.BindAcknownledgmentIcon(messageId, messageState);
            // After the base has set up the icon, SrcIn recolors it with the theme's date color
            // while keeping its shape.
            _acknowledgmentIcon.SetColorFilter(ThemeService.Instance.ChatIncomingDateForegroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
        }

        void BindAudioWave()
        {
            if (_viewModel.PlayerViewModel != null)
            {
                if (_viewModel.PlayerViewModel.SoundWaveData != null)
                {
                    _audioWaveView.Visibility = ViewStates.Visible;

                    // A new adapter is built on each call from at most the first 15 samples of
                    // SoundWaveData; for example, 100 samples show 15 entries and 8 samples show
                    // 8.
                    var adapter = new AudioWaveRecyclerAdapter(_audioWaveView, false);
                    adapter.SetSourceData(_viewModel.PlayerViewModel.SoundWaveData.Take(15).ToList());
                    _audioWaveView.SetAdapter(adapter);
                }
                else
                {
                    // Hidden when there is no wave data; if PlayerViewModel itself is null, the
                    // view's visibility stays as it was.
                    _audioWaveView.Visibility = ViewStates.Gone;
                }
            }
        }

        public void OnClick(object sender, EventArgs e)
        {
            // Does nothing when no message or player is bound.
            _viewModel?.PlayerViewModel?.StartPlayingCommand.Execute();
        }

        public override void OnRecycled()
        {
            if (_viewModel?.PlayerViewModel != null)
            {
                _viewModel.PlayerViewModel.PropertyChanged -= PlayerPropertyChanged;
            }
            // The wave adapter is dropped so a reused row does not keep the previous message's
            // wave.
            _audioWaveView?.SetAdapter(null);

            base.OnRecycled();
        }

        #endregion
    }
}
