/*
 * Binds an outgoing document chat message to a reusable list row. The constructor looks up the
 * child views and wires click, long-click and reaction events once per holder. Bind attaches a
 * ChatDialogMessageViewModel, subscribes to its change notifications and fills the icon, file
 * name, time, acknowledgment, failure marker, reactions, quoted answer and upload progress. Later
 * view model changes update only the affected views through the change handlers. OnRecycled
 * removes the view model subscriptions that Bind added, so it has to run before the holder takes
 * another message, or events from the old message keep reaching this row.
 */
using System;
using Android.Animation;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using ChatDialogMessageReactionsViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionsViewModel;
using ChatDialogMessageReactionDetailViewModel = Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    /// <summary>
    /// Register fixes the Java-side class name that the Android runtime uses for the peer of this
    /// managed type.
    /// </summary>
    [Android.Runtime.Register ("renlaro.eltaria.mobile.droid.chatcomponent.messages.DialogOutcomingDocMessageViewHolder")]
    class DialogOutcomingDocMessageViewHolder : RecyclerView.ViewHolder, View.IOnLongClickListener, IOnViewHolderRecycled, View.IOnClickListener
    {
        /// <summary>
        /// The runtime uses this constructor when it wraps an existing Java object; it looks up no
        /// views, so every view property stays null on this path.
        /// </summary>
        public DialogOutcomingDocMessageViewHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Wraps AcknowledgmentIcon and receives the message id on each acknowledgment refresh, so
        /// one binder serves every message this holder shows.
        /// </summary>
        private ChatAcknowledgmentImageViewTargetBinding _acknowledgmentImageBinder;
        private IChatMessageClickListener _clickListener;

        public DialogOutcomingDocMessageViewHolder(View itemView , IChatMessageClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            // A long press on the whole row requests the copy action through OnLongClick, the same
            // as a long press on the name or preview.
            itemView.SetOnLongClickListener(this);

            RootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.root_layout);
            RoundedLayout = itemView.FindViewById<RoundedFrameLayout>(Resource.Id.rounded_layout);
            BubbleLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.bubble);
            AcknowledgmentIcon = itemView.FindViewById<ImageView>(Resource.Id.acknowledgment_icon);
            SendingFailedIcon = itemView.FindViewById<ImageView>(Resource.Id.sending_failed_icon);

            Image = itemView.FindViewById<ImageView>(Resource.Id.file_doc_preview);
            FileName = itemView.FindViewById<TextView>(Resource.Id.file_name);
            Time = itemView.FindViewById<TextView>(Resource.Id.chat_time);
            Reactions = itemView.FindViewById<ChatMessageReactionsView>(Resource.Id.chat_message_reactions_container);
            Answer = itemView.FindViewById<ChatOutcomingMessageInlaidAnswerView>(Resource.Id.answer);

            ProgressBarLayout = itemView.FindViewById<LinearLayout>(Resource.Id.doc_progressbar_layout);
            ProgressBarUpload = itemView.FindViewById<ProgressBar>(Resource.Id.doc_progress_upload);
            ProgressValue = itemView.FindViewById<TextView>(Resource.Id.progress_value);

            ProgressBarUpload.FormatProgressBar();

            ProgressValue.FormatViewTextProgressBar(Android.Graphics.TypefaceStyle.Normal, 15);

            // These handlers are attached once per holder and are not removed in OnRecycled; they
            // read ViewModel when the event fires, so they act on whichever message is bound at
            // that moment.
            Reactions.ShowAvailableReactions += ShowAvailableReactions;
            Reactions.ShowReactionsDetail += ShowReactionsDetail;

            _acknowledgmentImageBinder = new ChatAcknowledgmentImageViewTargetBinding(AcknowledgmentIcon);

            _clickListener = clickListener;

            // The name and preview share this holder's listeners, so OnClick tells them apart by
            // view id.
            FileName.SetOnClickListener(this);
            FileName.SetOnLongClickListener(this);

            Image.SetOnClickListener(this);
            Image.SetOnLongClickListener(this);
        }

        /// <summary>
        /// Opens the reaction detail screen for this message, passing its id and the reaction group
        /// key and id read from the bound view model at the time of the tap.
        /// </summary>
        private async void ShowReactionsDetail(object sender, EventArgs e)
        {
            await NavigationService.Instance.Navigate<ChatDialogMessageReactionDetailViewModel, ChatDialogMessageReactionDetailViewModel.Navigation>
                (new ChatDialogMessageReactionDetailViewModel.Navigation(ViewModel.Id , ViewModel.Reactions.GroupKey , ViewModel.Reactions.GroupId));
        }

        /// <summary>
        /// Publishes a message that carries this holder and its view model; the reaction picker is
        /// shown by whoever subscribes to it, not by this class.
        /// </summary>
        private void ShowAvailableReactions(object sender, EventArgs e)
        {
            EltariaMvxMessenger.Instance.Publish(new ShowAvailableReactionsMessage(this , ViewModel));
        }

        public ConstraintLayout RootLayout { get; set; }

        public ConstraintLayout BubbleLayout { get; set; }

        public RoundedFrameLayout RoundedLayout { get; set; }

        public LinearLayout ProgressBarLayout { get; set; }
        public TextView ProgressValue { get; set; }

        public ProgressBar ProgressBarUpload { get; set; }

        public TextView Time { get; set; }

        public TextView FileName { get; set; }

        public ImageView AcknowledgmentIcon { get; set; }

        public ImageView SendingFailedIcon { get; set; }

        public ChatMessageReactionsView Reactions { get; set; }

        public ImageView Image { get; set; }

        public ChatOutcomingMessageInlaidAnswerView Answer { get; set; }

        /// <summary>
        /// Stays null until Bind runs; the event handlers and OnRecycled dereference it, so they
        /// rely on Bind having been called first.
        /// </summary>
        public ChatDialogMessageViewModel ViewModel { get; set; }

        public void Bind(ChatDialogMessageViewModel message)
        {
            ViewModel = message;

            // The subscriptions come before the Bind calls so that no change made after this point
            // is missed. OnRecycled removes the same handlers.
            ViewModel.Reactions.AllReactions.CollectionChanged += ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged += ReactionsChanged;
            ViewModel.PropertyChanged += PropertyChanged;

            // The image sub-model is optional; its handler is attached only when it exists at bind
            // time.
            if (ViewModel.Image != null)
            {
                ViewModel.Image.PropertyChanged += ImagePropertyChanged;
            }   

            BindImage(message);
            BindName(message.FileInfos.Filename);
            BindAcknownledgmentIcon(message.Id , message.SendingFailed);
            BindSendingFailedIcon(message.SendingFailed);
            BindReactions(message.Reactions);
            BindTime(message.CreatedAtLabel);
            BindAnswer(message);
            BindProgress(message);
        }

        /// <summary>
        /// Invisible rather than Gone keeps the layout's space, so the bubble does not resize when
        /// the bar appears. Example: uploading with Size 2048 and ProgressPercentage 40 shows the
        /// layout with the bar at 40 and the text "40%". With Size 0 the values are still set, but
        /// the layout stays hidden.
        /// </summary>
        private void BindProgress(ChatDialogMessageViewModel message)
        {
            ProgressBarLayout.Visibility = ViewStates.Invisible;

            if (message.IsUploading)
            {
                if(ViewModel.FileInfos.Size > 0)
                {
                    ProgressBarLayout.Visibility = ViewStates.Visible;
                }

                ProgressBarUpload.Progress = message.ProgressPercentage;
                ProgressValue.Text = message.ProgressPercentage.ToString() + "%";
            }
        }

        /// <summary>
        /// With no original message the quoted block is Gone and takes no space; otherwise it gets
        /// the whole message view model to render.
        /// </summary>
        private void BindAnswer(ChatDialogMessageViewModel message)
        {
            if(message.OriginalMessage == null)
            {
                Answer.Visibility = ViewStates.Gone;
                return;
            }

            Answer.ViewModel = message;
            Answer.Visibility = ViewStates.Visible;
        }

        private void BindImage(ChatDialogMessageViewModel message)
        {
            // Clearing cancels any pending Glide request into this reused ImageView, so a load
            // started for the previous message cannot replace the new icon.
            Glide.With(Image).Clear (Image);

            // The match is exact and case-sensitive, so ".PDF" or ".docx" fall to the default
            // generic icon. A null extension also reaches the default branch without throwing.
            switch (message.FileInfos.Extension)
            {
                case ".txt":
                    Glide.With(Image).Load(Resource.Drawable.ic_txt).Apply(new RequestOptions().CenterCrop()).Into(Image);
                    break;
                case ".doc":
                    Glide.With(Image).Load(Resource.Drawable.ic_word).Apply(new RequestOptions().CenterCrop()).Into(Image);
                    break;
                case ".file":
                    Glide.With(Image).Load(Resource.Drawable.ic_any).Apply(new RequestOptions().CenterCrop()).Into(Image);
                    break;
                case ".html":
                    Glide.With(Image).Load(Resource.Drawable.ic_html).Apply(new RequestOptions().CenterCrop()).Into(Image);
                    break;
                case ".jpg":
                    Glide.With(Image).Load(Resource.Drawable.ic_image).Apply(new RequestOptions().CenterCrop()).Into(Image);
                    break;
                case ".pdf":
                    Glide.With(Image).Load(Resource.Drawable.ic_pdf).Apply(new RequestOptions().CenterCrop()).Into(Image);
                    break;
                case ".png":
                    Glide.With(Image).Load(Resource.Drawable.ic_photo).Apply(new RequestOptions().CenterCrop()).Into(Image);
                    break;
                case ".ppt":
                    Glide.With(Image).Load(Resource.Drawable.ic_ppt).Apply(new RequestOptions().CenterCrop()).Into(Image);
                    break;
                case ".xls":
                    Glide.With(Image).Load(Resource.Drawable.ic_xls).Apply(new RequestOptions().CenterCrop()).Into(Image);
                    break;
                case ".zip":
                    Glide.With(Image).Load(Resource.Drawable.ic_zip).Apply(new RequestOptions().CenterCrop()).Into(Image);
                    break;
                default:
                    Glide.With(Image).Load(Resource.Drawable.ic_any).Apply(new RequestOptions().CenterCrop()).Into(Image);
                    break;
            }
        }

        private void BindTime(string createdAtLabel)
        {
            Time.Visibility = ViewStates.Visible;
            Time.Text = createdAtLabel;
        }

        private void BindName(string fileName)
        {
            FileName.Visibility = ViewStates.Visible;
            FileName.Text = fileName;
        }

        private void BindAcknownledgmentIcon(Guid messageId, bool sendingFailed)
        {
            // A failed send hides the acknowledgment icon; BindSendingFailedIcon shows the failure
            // marker instead, so at most one of the two is visible.
            AcknowledgmentIcon.Visibility = sendingFailed ? ViewStates.Gone : ViewStates.Visible;
            _acknowledgmentImageBinder.SetValue(messageId);

            // While the id is Guid.Empty, the preview pulses between full and 30% opacity in a
            // one-second linear fade that reverses and repeats until a non-empty id arrives.
            if (messageId == Guid.Empty)
            {
                var anim = new AlphaAnimation(1, 0.3f)
                {
                    Duration = 1000,
                    Interpolator = new LinearInterpolator(),
                    RepeatCount = Animation.Infinite,
                    RepeatMode = RepeatMode.Reverse
                };

                Image.StartAnimation(anim);
            }
            else
            {
                // Both calls are needed because this holder may have been pulsing for an earlier
                // message; clearing the animation alone leaves the view's own Alpha unchanged.
                Image.ClearAnimation();
                Image.Alpha = 1;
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
        /// Returning true consumes the long press, so no ordinary click follows it.
        /// </summary>
        public bool OnLongClick(View v)
        {
                _clickListener.OnMessageLongClicked(new CopyActionParameters() {  ActionType = CopyMessageActionType.CopyMessage , SelectedMessage = ViewModel});


            return true;
        }

        private void PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A new Id can end the pending pulse and SendingFailed toggles the icon, so either
            // change re-runs the acknowledgment binding.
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

            // Progress ticks update only the bar and the text; the layout's visibility is left to
            // the IsUploading branch below.
            if (e.PropertyName == nameof(ViewModel.ProgressPercentage))
            {
                ProgressBarUpload.Progress = ViewModel.ProgressPercentage;
                ProgressValue.Text = ViewModel.ProgressPercentage.ToString() + "%";
            }

            if (e.PropertyName == nameof(ViewModel.IsUploading))
            {
                if (!ViewModel.IsUploading)
                    ProgressBarLayout.Visibility = ViewStates.Invisible;
                else
                {
                    // Here an image media size also counts. Example: FileInfos.Size 0 with
                    // Image.MediaInfos.Size 500 shows the layout, where the first bind would have
                    // kept it hidden.
                    if(ViewModel.FileInfos.Size > 0 || (ViewModel.Image != null && ViewModel.Image.MediaInfos.Size > 0))
                    {
                        ProgressBarLayout.Visibility = ViewStates.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribed to the image sub-model, not the message; it re-runs BindImage, whose icon
        /// depends only on FileInfos.Extension.
        /// </summary>
        private void ImagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.Image) && ViewModel.Image != null)
            {
               BindImage(ViewModel);
            }
        }

        private void ReactionsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            BindReactions(ViewModel.Reactions);
        }

        /// <summary>
        /// Only a change of ReactionNumber refreshes the count; other reaction property changes are
        /// ignored here, and collection changes rebind all reactions through
        /// ReactionsCollectionChanged.
        /// </summary>
        private void ReactionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.Reactions.ReactionNumber))
                Reactions.BindReactionNumber(ViewModel.Reactions.ReactionNumber);
        }

        public void OnClick(View v)
        {
            // The id check limits document opening to the preview and name views, the only views
            // registered with this listener.
            if (v.Id == Resource.Id.file_doc_preview || v.Id == Resource.Id.file_name)
            {
                _clickListener.OnDocClicked(ViewModel);

                return;
            }
        }

        /// <summary>
        /// Mirrors Bind's subscriptions; the image handler is removed from the image present now,
        /// so the check matches the one in Bind.
        /// </summary>
        public void OnRecycled()
        {
            // The quoted-answer view is told first, so it can release whatever it holds for the
            // old message.
            Answer.OnRecycled();

            if (ViewModel.Image != null)
            {
                ViewModel.Image.PropertyChanged -= ImagePropertyChanged;
            }

            ViewModel.Reactions.AllReactions.CollectionChanged -= ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged -= ReactionsChanged;
            ViewModel.PropertyChanged -= PropertyChanged;
        }
    }
}
