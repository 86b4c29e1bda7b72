/*
 * Displays an incoming voice message in the chat list and keeps it in step with its view model
 * while on screen. The view constructor looks up the row's views and wires taps, long presses and
 * reaction events. Bind stores the message, subscribes to its reaction, message and player change
 * events, then fills every view. Each change handler rebinds only the part its event names, and
 * player events switch the play icon and feed the live sound wave to the wave list's adapter.
 * OnRecycled unsubscribes through the stored ViewModel, so it has to run before the next Bind
 * replaces it.
 */
using Android.Service.Voice;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.TextView;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Audio;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Java.Util;
using Microcharts;
using MvvmCross.Binding.Bindings.Target;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using static Renlaro.Eltaria.Mobile.Droid.Resource;
using static Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels.ChatAudioPlayerViewModel;
using ChatDialogMessageReactionsViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionsViewModel;
using ChatDialogMessageReactionDetailViewModel = Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    [global::Android.Runtime.Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.DialogIncomingAudioMessageViewHolder")]
    public class DialogIncomingAudioMessageViewHolder : RecyclerView.ViewHolder, View.IOnLongClickListener, View.IOnClickListener, IOnViewHolderRecycled
    {
        /// <summary>
        /// Loads the sender's picture from a URL into UserImage; it is created once per holder and
        /// reused for every message bound.
        /// </summary>
        private UserRoundedUrlImageViewTargetBinding _userImageBinder;
        private IChatMessageClickListener _clickListener;

        public DialogIncomingAudioMessageViewHolder(IntPtr handle, global::Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public DialogIncomingAudioMessageViewHolder(View itemView, IChatMessageClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            itemView.SetOnLongClickListener(this);

            RootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.chatIncomingMessageAudioContent);
            RoundedLayout = itemView.FindViewById<RoundedFrameLayout>(Resource.Id.chatIncomingMessageAudioRoundedBackground);
            BubbleLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.chatIncomingMessageAudioBubbleLayout);
            PlayButton = itemView.FindViewById<ImageButton>(Resource.Id.chatIncomingMessageAudioPlayImageButton);
            UserImage = itemView.FindViewById<CircleImageView>(Resource.Id.chatIncomingMessageAudioUserImageView);
            Username = itemView.FindViewById<TextView>(Resource.Id.chatIncomingMessageAudioUsernameLabel);
            AudioDuration = itemView.FindViewById<TextView>(Resource.Id.chatIncomingMessageAudioDurationLabel);
            Time = itemView.FindViewById<TextView>(Resource.Id.chatIncomingMessageAudioTimeLabel);
            Reactions = itemView.FindViewById<ChatMessageReactionsView>(Resource.Id.chatIncomingMessageAudioReactions);
            Answer = itemView.FindViewById<ChatIncomingMessageInlaidAnswerView>(Resource.Id.chatIncomingMessageAudioAnswerView);
            AnswerSpace = itemView.FindViewById<Space>(Resource.Id.chatIncomingMessageAudioAnswerSpace);
            AudioWave = itemView.FindViewById<RecyclerView>(Resource.Id.chatIncomingMessageAudioWaveRecyclerView);

            // Both handlers read ViewModel, so they depend on a message having been bound.
            Reactions.ShowAvailableReactions += ShowAvailableReactions;
            Reactions.ShowReactionsDetail += ShowReactionsDetail;
            // Taps on the picture and the play button both reach OnClick, which tells them apart
            // by view id; a long press on the button or on the row goes to OnLongClick.
            UserImage.SetOnClickListener(this);
            PlayButton.SetOnClickListener(this);
            PlayButton.SetOnLongClickListener(this);

            _userImageBinder = new UserRoundedUrlImageViewTargetBinding(UserImage);
            _clickListener = clickListener;
        }

        private async void ShowReactionsDetail(object sender, EventArgs e)
        {
            // The detail screen receives only the message id and the reactions' group key and id,
            // not the reactions themselves.
            ChatDialogMessageReactionDetailViewModel.Navigation nav = new ChatDialogMessageReactionDetailViewModel.Navigation(ViewModel.Id, ViewModel.Reactions.GroupKey, ViewModel.Reactions.GroupId);
            await NavigationService.Instance.Navigate<ChatDialogMessageReactionDetailViewModel, ChatDialogMessageReactionDetailViewModel.Navigation>(nav);
        }

        private void ShowAvailableReactions(object sender, EventArgs e)
        {
            // Publishes on the app-wide messenger rather than calling the click listener; the
            // message carries this holder and the bound message.
            ShowAvailableReactionsMessage message = new ShowAvailableReactionsMessage(this, ViewModel);
            EltariaMvxMessenger.Instance.Publish(message);
        }

        public void Bind(ChatDialogMessageViewModel message)
        {
            ViewModel = message;
            // OnRecycled removes these three subscriptions through the same ViewModel.
            ViewModel.Reactions.AllReactions.CollectionChanged += ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged += ReactionsChanged;
            ViewModel.PropertyChanged += PropertyChanged;

            if (ViewModel.PlayerViewModel != null)
            {
                // Removing before adding leaves a single subscription even when the same player
                // view model is bound twice.
                ViewModel.PlayerViewModel.PropertyChanged -= PlayerPropertyChanged;
                ViewModel.PlayerViewModel.PropertyChanged += PlayerPropertyChanged;
            }

            // Every bind starts from the play icon; a later PlayerState event switches it to pause
            // while playing.
            BindPlayButton(Resource.Drawable.play_square_outlined);
            // PlayerViewModel may be null, like the check above allows; the duration is then empty.
            BindDuration(message.PlayerViewModel?.MediaDuration);
            BindTime(message.CreatedAtLabel);
            // message.User is read without a null check, here and in OnClick.
            BindUserImage(message.User.ImageUrl);
            BindUsername(message);
            BindReactions(message.Reactions);
            BindAnswer(message);
            BindAudioWave();
        }

        /// <summary>
        /// With no quoted message, the answer view is hidden and the spacer's bottom margin is set
        /// to 0 dp. With one, the margin becomes 18 dp in pixels (36 px at a density of 2.0) and
        /// the answer view shows the message.
        /// </summary>
        private void BindAnswer(ChatDialogMessageViewModel message)
        {
            if (message.OriginalMessage == null)
            {
                Answer.Visibility = ViewStates.Gone;
                ConstraintLayout.LayoutParams answerSpaceParams = (ConstraintLayout.LayoutParams)AnswerSpace.LayoutParameters;
                answerSpaceParams.SetMargins(0, 0, 0, (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, 0, AnswerSpace.Context.Resources.DisplayMetrics));
                AnswerSpace.LayoutParameters = answerSpaceParams;
                return;
            }

            // Both branches set the margin, so a reused row never keeps the spacing of the message
            // it showed before.
            ConstraintLayout.LayoutParams answerParams = (ConstraintLayout.LayoutParams)AnswerSpace.LayoutParameters;
            answerParams.SetMargins(0, 0, 0, (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, 18, AnswerSpace.Context.Resources.DisplayMetrics));
            AnswerSpace.LayoutParameters = answerParams;

            Answer.ViewModel = message;
            Answer.Visibility = ViewStates.Visible;
        }

        private void BindPlayButton(int resourceId)
        {
            PlayButton.SetImageResource(resourceId);
        }

        private void BindDuration(string duration)
        {
            AudioDuration.SetText(duration, TextView.BufferType.Normal);
        }

        private void BindUserImage(string url)
        {
            _userImageBinder.SetValue(url);
        }

        private void BindUsername(ChatDialogMessageViewModel message)
        {
            // The sender's name shows only when the message quotes no other message; with a quote,
            // the name is hidden and BindAnswer shows the answer view.
            if (message.OriginalMessage == null)
            {
                Username.Visibility = ViewStates.Visible;
                Username.Text = message.User.Fullname;
            }
            else
            {
                Username.Visibility = ViewStates.Gone;
            }
        }

        private void BindTime(string createdAtLabel)
        {
            Time.Visibility = ViewStates.Visible;
            Time.Text = createdAtLabel;
        }

        private void BindReactions(ChatDialogMessageReactionsViewModel reactions)
        {
            Reactions.BindReactions(reactions);
        }

        /// <summary>
        /// A new adapter is built on every bind from the whole recorded wave. Without a player view
        /// model, the wave list keeps whatever visibility it already had.
        /// </summary>
        private void BindAudioWave()
        {
            if (ViewModel.PlayerViewModel != null)
            {
                if (ViewModel.PlayerViewModel.SoundWaveData != null)
                {
                    AudioWaveRecyclerAdapter waveAdapter = new AudioWaveRecyclerAdapter(AudioWave, true);
                    waveAdapter.SetSourceData(ViewModel.PlayerViewModel.SoundWaveData);
                    AudioWave.SetAdapter(waveAdapter);
                    AudioWave.Visibility = ViewStates.Visible;
                }
                else
                {
                    // This sets Gone; the branch above sets Visible again for a reused row.
                    AudioWave.Visibility = ViewStates.Gone;
                }
            }
        }

        public bool OnLongClick(View v)
        {
            // Returning true marks the long press as handled, so no click follows it.
            _clickListener.OnMessageLongClicked(new CopyActionParameters()
            {
                ActionType = CopyMessageActionType.ReactToMessage,
                SelectedMessage = ViewModel
            });

            return true;
        }

        /// <summary>
        /// Any change to the reaction list rebinds the whole reactions view.
        /// </summary>
        private void ReactionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BindReactions(ViewModel.Reactions);
        }

        private void ReactionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the count is refreshed here; other property changes on the reactions view model
            // are ignored.
            if (e.PropertyName == nameof(ChatDialogMessageReactionsViewModel.ReactionNumber))
            {
                Reactions.BindReactionNumber(ViewModel.Reactions.ReactionNumber);
            }
        }

        private void PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Replacing Reactions rebinds the reactions view. A change to OriginalMessage rebinds
            // the answer, but the username line stays as Bind left it.
            if (e.PropertyName == nameof(ChatDialogMessageViewModel.Reactions))
            {
                BindReactions(ViewModel.Reactions);
            }
            if (e.PropertyName == nameof(ChatDialogMessageViewModel.OriginalMessage))
            {
                BindAnswer(ViewModel);
            }
        }

        private void PlayerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ChatAudioPlayerViewModel.MediaDuration))
            {
                BindDuration(ViewModel.PlayerViewModel.MediaDuration);
            }
            if (e.PropertyName == nameof(ChatAudioPlayerViewModel.PlayerState))
            {
                // Any other state leaves the icon as it is.
                switch (ViewModel.PlayerViewModel.PlayerState)
                {
                    case ChatAudioPlayerViewModel.State.Playing:
                        BindPlayButton(Resource.Drawable.pause_square_outlined);
                        break;
                    case ChatAudioPlayerViewModel.State.AwaitingPlay:
                    case ChatAudioPlayerViewModel.State.Paused:
                        BindPlayButton(Resource.Drawable.play_square_outlined);
                        break;
                }
            }
            // When a new live wave collection is assigned, the adapter gets a copy of it and
            // UpdateWave subscribes to it. The -= before += keeps a single subscription if the
            // same collection is announced again.
            if (e.PropertyName == nameof(ChatAudioPlayerViewModel.PlayingSoundWaveData))
            {
                ((AudioWaveRecyclerAdapter)AudioWave.GetAdapter())?.UpdateData(new List<float>(ViewModel.PlayerViewModel?.PlayingSoundWaveData));
                ViewModel.PlayerViewModel.PlayingSoundWaveData.CollectionChanged -= UpdateWave;
                ViewModel.PlayerViewModel.PlayingSoundWaveData.CollectionChanged += UpdateWave;
            }
        }

        private void UpdateWave(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Each change copies the whole live wave into the adapter and scrolls to the last bar;
            // for example, with 40 samples it scrolls to position 39.
            if (ViewModel?.PlayerViewModel?.PlayingSoundWaveData != null)
            {
                ((AudioWaveRecyclerAdapter)AudioWave.GetAdapter())?.UpdateData(new List<float>(ViewModel.PlayerViewModel?.PlayingSoundWaveData));
                var itemCount = ViewModel.PlayerViewModel.PlayingSoundWaveData.Count;
                AudioWave.SmoothScrollToPosition(itemCount - 1);
            }
        }

        public void OnClick(View v)
        {
            // Both listened views arrive here, so the branch is chosen by view id.
            if (v.Id == Resource.Id.chatIncomingMessageAudioUserImageView)
            {
                _clickListener.OnUserImageClicked(ViewModel.User.Id);
            }
            else if (v.Id == Resource.Id.chatIncomingMessageAudioPlayImageButton)
            {
                if (ViewModel.PlayerViewModel != null)
                {
                    // The icon is set before OnAudioClicked hands the player to the listener.
                    // Pause is chosen while the state is AwaitingPlay, otherwise play, and the
                    // next PlayerState event sets the final icon.
                    int resource = Resource.Drawable.play_square_outlined;
                    if (ViewModel.PlayerViewModel.PlayerState == State.AwaitingPlay ||
                        ViewModel.PlayerViewModel.PlayerState == State.AwaitingPlay)
                    {
                        resource = Resource.Drawable.pause_square_outlined;
                    }
                    BindPlayButton(resource);

                    _clickListener.OnAudioClicked(ViewModel.PlayerViewModel);
                }
            }
        }

        /// <summary>
        /// Removes every handler Bind added, the player's only when the message has one.
        /// </summary>
        public void OnRecycled()
        {
            // The answer view holds its own subscriptions and releases them first.
            Answer.OnRecycled();
            ViewModel.Reactions.AllReactions.CollectionChanged -= ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged -= ReactionsChanged;
            ViewModel.PropertyChanged -= PropertyChanged;
            if (ViewModel.PlayerViewModel == null)
                return;
            ViewModel.PlayerViewModel.PropertyChanged -= PlayerPropertyChanged;
            // Null-checked because the player may have no live wave collection to unsubscribe
            // from.
            if (ViewModel.PlayerViewModel.PlayingSoundWaveData != null)
                ViewModel.PlayerViewModel.PlayingSoundWaveData.CollectionChanged -= UpdateWave;
        }

        public ConstraintLayout RootLayout { get; set; }
        public ConstraintLayout BubbleLayout { get; set; }
        public RoundedFrameLayout RoundedLayout { get; set; }
        public TextView AudioDuration { get; set; }
        public RecyclerView AudioWave { get; set; }
        public TextView Time { get; set; }
        public TextView Username { get; set; }
        public CircleImageView UserImage { get; set; }
        public ChatMessageReactionsView Reactions { get; set; }
        public ImageButton PlayButton { get; set; }
        public ChatIncomingMessageInlaidAnswerView Answer { get; set; }
        public Space AnswerSpace { get; set; }
        /// <summary>
        /// Set by Bind and still held after OnRecycled; every event handler in this class reads it.
        /// </summary>
        public ChatDialogMessageViewModel ViewModel { get; set; }
    }
}
