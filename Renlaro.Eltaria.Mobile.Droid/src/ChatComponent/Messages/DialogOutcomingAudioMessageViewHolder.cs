/*
 * Shows one outgoing audio chat message in a RecyclerView row and keeps it in step with the
 * message's view models. The constructor finds the child views once, wires clicks, long clicks and
 * the reactions view's events, and creates the acknowledgment icon binder. Bind stores the
 * message, subscribes to change events on the message, its reactions and its audio player, then
 * fills every child view. Each change handler re-runs only the matching bind step. OnRecycled
 * removes those subscriptions from the current message, so it has to run before the holder is
 * bound to another message.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Audio;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using ChatDialogMessageReactionsViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionsViewModel;
using ChatDialogMessageReactionDetailViewModel = Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel;
namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    internal class DialogOutcomingAudioMessageViewHolder : RecyclerView.ViewHolder, View.IOnLongClickListener, IOnViewHolderRecycled, View.IOnClickListener
    {
        /// <summary>
        /// Constructor the Android runtime uses to wrap an existing Java object; its body is empty,
        /// so the views, the click listener and the acknowledgment binder stay null.
        /// </summary>
        public DialogOutcomingAudioMessageViewHolder(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Created once per holder around AcknowledgmentIcon and handed a new message id on every
        /// bind; the id decides the icon it shows.
        /// </summary>
        private ChatAcknowledgmentImageViewTargetBinding _acknowledgmentImageBinder;
        /// <summary>
        /// Receives copy requests from long clicks and play requests from the play button.
        /// </summary>
        private IChatMessageClickListener _clickListener;

        /// <summary>
        /// Long clicks on both the whole row and the play button go to OnLongClick. The reactions
        /// view's events are attached here, once per holder, so their handlers act on whichever
        /// ViewModel is bound when the event fires.
        /// </summary>
        public DialogOutcomingAudioMessageViewHolder(View itemView, IChatMessageClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            itemView.SetOnLongClickListener(this);
            RootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.outcomingAudioConstraintLayout);
            RoundedLayout = itemView.FindViewById<RoundedFrameLayout>(Resource.Id.outcomingAudioLayout);
            BubbleLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.outcomingBubbleConstraintLayout);
            AcknowledgmentIcon = itemView.FindViewById<ImageView>(Resource.Id.messageStatusIcon);
            SendingFailedIcon = itemView.FindViewById<ImageView>(Resource.Id.sendingFailedIcon);
            PlayButton = itemView.FindViewById<ImageButton>(Resource.Id.play_button);
            Duration = itemView.FindViewById<TextView>(Resource.Id.duration_label);
            Time = itemView.FindViewById<TextView>(Resource.Id.messageTimeLabel);
            Reactions = itemView.FindViewById<ChatMessageReactionsView>(Resource.Id.messageReactions);
            Answer = itemView.FindViewById<ChatOutcomingMessageInlaidAnswerView>(Resource.Id.answer_message);
            AudioWave = itemView.FindViewById<RecyclerView>(Resource.Id.audioWaveRecyclerView);

            Reactions.ShowAvailableReactions += ShowAvailableReactions;
            Reactions.ShowReactionsDetail += ShowReactionsDetail;
            _acknowledgmentImageBinder = new ChatAcknowledgmentImageViewTargetBinding(AcknowledgmentIcon);
            _clickListener = clickListener;
            PlayButton.SetOnClickListener(this);
            PlayButton.SetOnLongClickListener(this);
        }

        /// <summary>
        /// Async void event handler: it opens the reaction detail screen for the currently bound
        /// message, passing its id and the reactions' group key and group id.
        /// </summary>
        private async void ShowReactionsDetail(object sender, EventArgs e)
        {
            await NavigationService.Instance.Navigate<ChatDialogMessageReactionDetailViewModel, ChatDialogMessageReactionDetailViewModel.Navigation>(new ChatDialogMessageReactionDetailViewModel.Navigation(ViewModel.Id, ViewModel.Reactions.GroupKey, ViewModel.Reactions.GroupId));
        }

        /// <summary>
        /// Publishes this holder together with its current message; whoever subscribes to that
        /// message type elsewhere decides how the choice of reactions is shown.
        /// </summary>
        private void ShowAvailableReactions(object sender, EventArgs e)
        {
            EltariaMvxMessenger.Instance.Publish(new ShowAvailableReactionsMessage(this, ViewModel));
        }

        /// <summary>
        /// Each call adds handlers and none are removed here; without OnRecycled in between, the
        /// holder would also keep reacting to the previous message's events.
        /// </summary>
        public void Bind(ChatDialogMessageViewModel message)
        {
            ViewModel = message;
            ViewModel.Reactions.AllReactions.CollectionChanged += ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged += ReactionsChanged;
            ViewModel.PropertyChanged += PropertyChanged;
            // PlayerViewModel may be null; BindDuration just below then gets no duration.
            if (ViewModel.PlayerViewModel != null)
            {
                ViewModel.PlayerViewModel.PropertyChanged += PlayerPropertyChanged;
            }

            // The icon starts as play whatever the player's current state; it only changes on a
            // later PlayerState notification or a click.
            BindPlayButton(Resource.Drawable.ic_play);
            // With no player the duration text is set to null.
            BindDuration(message.PlayerViewModel?.MediaDuration);
            BindAcknownledgmentIcon(message.Id, message.SendingFailed);
            BindSendingFailedIcon(message.SendingFailed);
            BindReactions(message.Reactions);
            BindTime(message.CreatedAtLabel);
            BindAnswer(message);
            BindAudioWave();
        }

        /// <summary>
        /// The three property checks are independent; nameof gives only the member name, so
        /// "MediaDuration", "PlayerState" and "PlayingSoundWaveData" are the names compared.
        /// </summary>
        private void PlayerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.PlayerViewModel.MediaDuration))
            {
                BindDuration(ViewModel.PlayerViewModel.MediaDuration);
            }

            if (e.PropertyName == nameof(ViewModel.PlayerViewModel.PlayerState))
            {
                switch (ViewModel.PlayerViewModel.PlayerState)
                {
                    // Playing shows the pause icon; AwaitingPlay (playback ended, or stopped for
                    // another message) and Paused show play.
                    case ChatAudioPlayerViewModel.State.Playing:
                        BindPlayButton(Resource.Drawable.ic_pause);
                        break;
                    case ChatAudioPlayerViewModel.State.AwaitingPlay:
                    default:
                        BindPlayButton(Resource.Drawable.ic_play);
                        break;
                }
            }

            // Runs when the whole live wave collection is replaced: the adapter gets a copy of its
            // samples, and UpdateWave is removed before being added so repeated replacements leave
            // one handler, not several.
            if (e.PropertyName == nameof(ViewModel.PlayerViewModel.PlayingSoundWaveData))
            {
                (AudioWave.GetAdapter() as AudioWaveRecyclerAdapter)?.UpdateData(new List<float>(ViewModel.PlayerViewModel?.PlayingSoundWaveData));
                ViewModel.PlayerViewModel.PlayingSoundWaveData.CollectionChanged -= UpdateWave;
                ViewModel.PlayerViewModel.PlayingSoundWaveData.CollectionChanged += UpdateWave;
            }
        }

        /// <summary>
        /// Called on each change to the live wave samples; it copies the full list into the adapter
        /// again and scrolls to the newest sample, e.g. with 40 samples it scrolls to index 39.
        /// </summary>
        private void UpdateWave(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (ViewModel?.PlayerViewModel?.PlayingSoundWaveData != null)
            {
                (AudioWave.GetAdapter() as AudioWaveRecyclerAdapter)?.UpdateData(new List<float>(ViewModel.PlayerViewModel?.PlayingSoundWaveData));
                var lastItemIndex = ViewModel.PlayerViewModel.PlayingSoundWaveData.Count - 1;
                AudioWave.SmoothScrollToPosition(lastItemIndex);
            }
        }

        /// <summary>
        /// The quoted-message view is hidden when the message answers nothing; otherwise it
        /// receives the whole message view model, not just the original message.
        /// </summary>
        private void BindAnswer(ChatDialogMessageViewModel message)
        {
            if (message.OriginalMessage == null)
            {
                Answer.Visibility = ViewStates.Gone;
                return;
            }

            Answer.ViewModel = message;
            Answer.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Wrapping gives a drawable DrawableCompat can tint, so the icon takes the theme's button
        /// color before being set on the button.
        /// </summary>
        private void BindPlayButton(int resourceId)
        {
            Drawable draw = DrawableCompat.Wrap(ContextCompat.GetDrawable(AndroidService.Instance.Context, resourceId));
            DrawableCompat.SetTint(draw, ThemeService.Instance.ButtonsColor.ToAndroidColor());
            PlayButton.SetImageDrawable(draw);
        }

        private void BindDuration(string duration)
        {
            Duration.SetText(duration, TextView.BufferType.Normal);
        }

        /// <summary>
        /// Visibility is set on every bind, so a reused row always shows its time label.
        /// </summary>
        private void BindTime(string createdAtLabel)
        {
            Time.Visibility = ViewStates.Visible;
            Time.Text = createdAtLabel;
        }

        /// <summary>
        /// The acknowledgment icon is hidden when sending failed. While the message id is
        /// Guid.Empty, the play button pulses between full and 30% opacity, reversing each second;
        /// a later Id change reaches here through PropertyChanged and stops the pulse.
        /// </summary>
        private void BindAcknownledgmentIcon(Guid messageId, bool sendingFailed)
        {
            AcknowledgmentIcon.Visibility = sendingFailed ? ViewStates.Gone : ViewStates.Visible;
            _acknowledgmentImageBinder.SetValue(messageId);
            AcknowledgmentIcon.SetColorFilter(ThemeService.Instance.ChatIncomingDateForegroundColor.ToAndroidColor(), Android.Graphics.PorterDuff.Mode.SrcIn);
            if (messageId == Guid.Empty)
            {
                var anim = new AlphaAnimation(1f, 0.3f)
                {
                    Duration = 1000, // duration - one second
                    Interpolator = new LinearInterpolator(), // do not alter animation rate
                    RepeatCount = Animation.Infinite, // Repeat animation infinitely
                    RepeatMode = Android.Views.Animations.RepeatMode.Reverse
                };
                PlayButton.StartAnimation(anim);
            }
            else
            {
                PlayButton.ClearAnimation();
                // Sets opacity back to full after the animation is cleared, so the button is never
                // left partly faded.
                PlayButton.Alpha = 1;
            }
        }

        private void BindSendingFailedIcon(bool sendingFailed)
        {
            SendingFailedIcon.Visibility = sendingFailed ? ViewStates.Visible : ViewStates.Gone;
        }

        private void BindReactions(ChatDialogMessageReactionsViewModel reactions)
        {
            Reactions.BindReactions(reactions);
        }

        /// <summary>
        /// A new adapter is built on every bind from the stored wave samples; the live playing
        /// samples reach it later through PlayerPropertyChanged and UpdateWave.
        /// </summary>
        private void BindAudioWave()
        {
            if (ViewModel.PlayerViewModel != null)
            {
                if (ViewModel.PlayerViewModel.SoundWaveData != null)
                {
                    AudioWaveRecyclerAdapter adapter = new AudioWaveRecyclerAdapter(AudioWave, false);
                    adapter.SetSourceData(ViewModel.PlayerViewModel.SoundWaveData);
                    AudioWave.SetAdapter(adapter);
                    AudioWave.Visibility = ViewStates.Visible;
                }
                else
                {
                    AudioWave.Visibility = ViewStates.Gone;
                }
            }
        }
        /// <summary>
        /// Asks the listener for the copy action on the bound message; returning true consumes the
        /// long press, so no ordinary click follows it.
        /// </summary>
        public bool OnLongClick(View v)
        {
            _clickListener.OnMessageLongClicked(new CopyActionParameters() { ActionType = CopyMessageActionType.CopyMessage, SelectedMessage = ViewModel });
            return true;
        }

        /// <summary>
        /// A changed Id also re-binds the acknowledgment icon because both the icon image and the
        /// play button pulse depend on it; SendingFailed updates both icons.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.Id) || e.PropertyName == nameof(ViewModel.SendingFailed))
            {
                BindAcknownledgmentIcon(ViewModel.Id, ViewModel.SendingFailed);
            }

            if (e.PropertyName == nameof(ViewModel.SendingFailed))
            {
                BindSendingFailedIcon(ViewModel.SendingFailed);
            }

            if (e.PropertyName == nameof(ViewModel.Reactions))
            {
                BindReactions(ViewModel.Reactions);
            }
        }

        /// <summary>
        /// Any add, remove or reset in the reaction list redraws the whole reactions view.
        /// </summary>
        private void ReactionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BindReactions(ViewModel.Reactions);
        }

        /// <summary>
        /// Only a change of ReactionNumber is handled here; it updates the count without rebinding
        /// the list.
        /// </summary>
        private void ReactionsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.Reactions.ReactionNumber))
            {
                Reactions.BindReactionNumber(ViewModel.Reactions.ReactionNumber);
            }
        }

        /// <summary>
        /// Only the play button is handled; after the icon is set, the listener receives the player
        /// view model, and later PlayerState changes correct the icon through
        /// PlayerPropertyChanged.
        /// </summary>
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.play_button)
            {
                int resourceId = Resource.Drawable.ic_play;
                // A click while the player awaits its first play shows pause right away; in any
                // other state the icon is set to play before the listener handles the click.
                if (ViewModel.PlayerViewModel.PlayerState == ChatAudioPlayerViewModel.State.AwaitingPlay)
                {
                    resourceId = Resource.Drawable.ic_pause;
                }
                BindPlayButton(resourceId);
                _clickListener.OnAudioClicked(ViewModel.PlayerViewModel);
            }
        }

        /// <summary>
        /// Removes the handlers Bind added, from the message bound now; Answer clears its own state
        /// first.
        /// </summary>
        public void OnRecycled()
        {
            Answer.OnRecycled();
            if (ViewModel.PlayerViewModel != null)
            {
                ViewModel.PlayerViewModel.PropertyChanged -= PlayerPropertyChanged;
            }

            ViewModel.Reactions.AllReactions.CollectionChanged -= ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged -= ReactionsChanged;
            ViewModel.PropertyChanged -= PropertyChanged;
        }

        /// <summary>
        /// The views below are looked up once in the view constructor and are null when the JNI
        /// constructor is used.
        /// </summary>
        public ConstraintLayout RootLayout { get; set; }
        public ConstraintLayout BubbleLayout { get; set; }
        public RoundedFrameLayout RoundedLayout { get; set; }
        public RecyclerView AudioWave { get; set; }
        public TextView Time { get; set; }
        public TextView Duration { get; set; }
        public ImageView AcknowledgmentIcon { get; set; }
        public ImageView SendingFailedIcon { get; set; }
        public ChatMessageReactionsView Reactions { get; set; }
        public ImageButton PlayButton { get; set; }
        public ChatOutcomingMessageInlaidAnswerView Answer { get; set; }
        /// <summary>
        /// Set by Bind; every handler reads the current value, so it has to be set before any event
        /// arrives.
        /// </summary>
        public ChatDialogMessageViewModel ViewModel { get; set; }
    }
}
