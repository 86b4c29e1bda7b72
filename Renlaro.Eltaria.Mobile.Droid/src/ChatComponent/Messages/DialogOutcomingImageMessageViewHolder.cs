/*
 * Displays one outgoing image or GIF chat message in a RecyclerView row and keeps the row in step
 * with its ChatDialogMessageViewModel. The constructor looks up the child views once and hooks the
 * click and reaction events. Bind then subscribes to the view model's change events and fills
 * every part of the row, and each change handler redraws only the part whose property changed.
 * Images load through Glide after the view has been measured, so the row's height follows the
 * media's aspect ratio. OnRecycled removes the subscriptions made in Bind and has to run before
 * the holder is bound to another message.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Uri = Android.Net.Uri;
using ChatDialogMessageReactionsViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionsViewModel;
using ChatDialogMessageReactionDetailViewModel = Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    /// <summary>
    /// Acts as its own long-click, click and recycle listener, so this one instance receives events
    /// from both the whole row and the image.
    /// </summary>
    internal class DialogOutcomingImageMessageViewHolder :
        RecyclerView.ViewHolder,
        View.IOnLongClickListener,
        View.IOnClickListener,
        IOnViewHolderRecycled
    {
        /// <summary>
        /// Created once per holder around AcknowledgmentIcon, and given the current message id on
        /// every bind.
        /// </summary>
        private ChatAcknowledgmentImageViewTargetBinding _acknowledgmentImageBinder;
        private IChatMessageClickListener _clickListener;

        /// <summary>
        /// Handle-based constructor that the Xamarin.Android runtime uses when it needs a managed
        /// wrapper for an existing Java object; it looks up no views and sets no listeners.
        /// </summary>
        public DialogOutcomingImageMessageViewHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        { }

        public DialogOutcomingImageMessageViewHolder(View itemView, IChatMessageClickListener clickListener)
            : base(itemView)
        {
            _clickListener = clickListener;
            itemView.SetOnLongClickListener(this);
            // Each child view is looked up once here and cached in a property, so binding a reused
            // row does no further view searches.
            RootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.metro__root);
            RoundedLayout = itemView.FindViewById<RoundedFrameLayout>(Resource.Id.rounded_background_layout);
            BubbleLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.metro__background);
            AcknowledgmentIcon = itemView.FindViewById<ImageView>(Resource.Id.metro__time_status);
            SendingFailedIcon = itemView.FindViewById<ImageView>(Resource.Id.send_failed_icon);
            Image = itemView.FindViewById<ImageView>(Resource.Id.outcoming_item_image);
            Time = itemView.FindViewById<TextView>(Resource.Id.metro__time);
            Reactions = itemView.FindViewById<ChatMessageReactionsView>(Resource.Id.message_reactions);
            Answer = itemView.FindViewById<ChatOutcomingMessageInlaidAnswerView>(Resource.Id.metro__answer);
            ProgressBarLayout = itemView.FindViewById<LinearLayout>(Resource.Id.progress_bar_layout);
            ProgressBarUpload = itemView.FindViewById<ProgressBar>(Resource.Id.progress_bar);
            ProgressValue = itemView.FindViewById<TextView>(Resource.Id.progress_value);

            // The progress bar and its percentage text are styled once at creation, and the text
            // is styled again on each progress change in PropertyChanged.
            ThemeHelper.FormatProgressBar(ProgressBarUpload);
            ThemeHelper.FormatViewTextProgressBar(ProgressValue, Android.Graphics.TypefaceStyle.Normal);
            // The reactions view raises these events, and the holder turns them into navigation or
            // a messenger message using whichever view model is bound at that moment.
            Reactions.ShowAvailableReactions += ShowAvailableReactions;
            Reactions.ShowReactionsDetail += ShowReactionsDetail;

            _acknowledgmentImageBinder = new ChatAcknowledgmentImageViewTargetBinding(AcknowledgmentIcon);
            _clickListener = clickListener;

            Image.SetOnClickListener(this);
            Image.SetOnLongClickListener(this);
        }

        private async void ShowReactionsDetail(object sender, EventArgs e)
        {
            // Opens the reaction detail screen for this message's reaction group, passing the
            // message id with the group key and id; it is awaited inside an async void handler
            // because event handlers cannot return a Task.
            await NavigationService.Instance.Navigate<ChatDialogMessageReactionDetailViewModel, ChatDialogMessageReactionDetailViewModel.Navigation>(
                new ChatDialogMessageReactionDetailViewModel.Navigation(
                    ViewModel.Id,
                    ViewModel.Reactions.GroupKey,
                    ViewModel.Reactions.GroupId));
        }

        private void ShowAvailableReactions(object sender, EventArgs e)
        {
            // Publishes the holder itself together with the view model, so subscribers receive
            // both the row and the message it shows.
            EltariaMvxMessenger.Instance.Publish(new ShowAvailableReactionsMessage(this, ViewModel));
        }

        /// <summary>
        /// Attaches handlers to the new view model before drawing, so later changes update this
        /// row. Nothing here detaches handlers from a previous message, so OnRecycled must be
        /// called first; otherwise changes to the old message would keep redrawing this row.
        /// </summary>
        public void Bind(ChatDialogMessageViewModel message)
        {
            ViewModel = message;
            ViewModel.Reactions.AllReactions.CollectionChanged += ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged += ReactionsChanged;
            ViewModel.PropertyChanged += PropertyChanged;

            // Image and GifViewModel can be null, and only the ones that are present get a
            // handler; OnRecycled uses the same null checks when it detaches them.
            if (ViewModel.Image != null)
            {
                ViewModel.Image.PropertyChanged += ImagePropertyChanged;
            }

            if (ViewModel.GifViewModel != null)
            {
                ViewModel.GifViewModel.PropertyChanged += GifPropertyChanged;
            }

            // Every visual part, hidden states included, is set on each bind, so nothing from the
            // holder's previous message stays visible.
            BindImage(message);
            BindAcknownledgmentIcon(message.Id, message.SendingFailed);
            BindSendingFailedIcon(message.SendingFailed);
            BindReactions(message.Reactions);
            BindTime(message.CreatedAtLabel);
            BindAnswer(message);
            BindProgress(message);
        }

        private void BindProgress(ChatDialogMessageViewModel message)
        {
            // The bar is shown while uploading and hidden otherwise, so a reused holder does not
            // keep a visible bar from its previous message.
            if (message.IsUploading)
            {
                ProgressBarLayout.Visibility = ViewStates.Visible;
                // Example: a ProgressPercentage of 42 sets the bar to 42 and the label to "42%".
                ProgressBarUpload.Progress = message.ProgressPercentage;
                ProgressValue.Text = message.ProgressPercentage.ToString() + "%";
            }
            else
            {
                // Invisible rather than Gone keeps the bar's space in the layout, so the bubble
                // keeps its size when an upload starts or finishes.
                ProgressBarLayout.Visibility = ViewStates.Invisible;
            }
        }

        private void BindAnswer(ChatDialogMessageViewModel message)
        {
            // The inlaid answer view is shown only when the message has an original message, and
            // it receives the whole message view model rather than just the original.
            if (message.OriginalMessage == null)
            {
                Answer.Visibility = ViewStates.Gone;
            }
            else
            {
                Answer.ViewModel = message;
                Answer.Visibility = ViewStates.Visible;
            }
        }

        private void BindImage(ChatDialogMessageViewModel message)
        {
            // A GIF takes priority: when GifViewModel is set, message.Image is not read at all.
            if (message.GifViewModel != null)
            {
                BindGif(message.GifViewModel.Width, message.GifViewModel.Height, message.GifViewModel.GifUrl);
            }
            else
            {
                // Cancels any pending Glide request and drops the previous bitmap on this view
                // before a new load is queued.
                Glide.With(Image).Clear(Image);   // in case of reusing a viewholder

                // The image source is either a local Uri, sized from MediaInfos with its
                // dimensions cast to int, or a remote URL string, sized from the MediaDescription
                // attributes. Any other type loads nothing after the clear above.
                if (message.Image.Image is Uri uri)
                {
                    BindLocalImage((int)message.Image.MediaInfos.Width, (int)message.Image.MediaInfos.Height, uri);
                }
                else if (message.Image.Image is string remoteImage)
                {
                    BindEltariaMedia(message.Image.MediaDescription.Attributes.Width, message.Image.MediaDescription.Attributes.Height, remoteImage);
                }
            }
        }

        private void BindEltariaMedia(int realWidth, int realHeight, string imageUrl)
        {
            // Post queues the work on the view's message queue, so MeasuredWidth is read after
            // layout rather than at bind time, when a freshly inflated view can still report 0.
            Image.Post(() =>
            {
                if (imageUrl.IsNotNullOrWhiteSpace())
                {
                    int imageHeight = 0;
                    // A zero width or height means the size is unknown, so the height comes from a
                    // fixed HD ratio of the measured width instead. For example, a 1080 by 0 image
                    // takes the fallback branch.
                    if (realWidth != 0 && realHeight != 0)
                    {
                        imageHeight = ImageHelper.GetAspectRatioHeight(Image.MeasuredWidth, realWidth, realHeight, Image.Context.Resources.DisplayMetrics.Density);
                    }
                    else
                    {
                        imageHeight = ImageHelper.GetHdRatioHeight(Image.MeasuredWidth);
                    }

                    // The layout height is set to the computed value and the same size goes to
                    // Override, so Glide decodes the image at the size it will be shown.
                    Image.LayoutParameters.Height = imageHeight;

                    Glide
                        .With(Image)
                        .Load(imageUrl)
                        .Override(Image.MeasuredWidth, imageHeight)
                        .Placeholder(Resource.Drawable.ic_photo_gray_24dp)
                        .Into(Image);
                }
            });
        }

        /// <summary>
        /// Uses the same sizing rules as BindEltariaMedia, but for a local Uri and with no
        /// null-or-blank check on the source.
        /// </summary>
        private void BindLocalImage(int realWidth, int realHeight, Uri uri)
        {
            Image.Post(() =>
            {
                int imageHeight = 0;
                if (realWidth != 0 && realHeight != 0)
                {
                    imageHeight = ImageHelper.GetAspectRatioHeight(Image.MeasuredWidth, realWidth, realHeight, Image.Context.Resources.DisplayMetrics.Density);
                }
                else
                {
                    imageHeight = ImageHelper.GetHdRatioHeight(Image.MeasuredWidth);
                }

                Image.LayoutParameters.Height = imageHeight;

                Glide
                    .With(Image)
                    .Load(uri)
                    .Override(Image.MeasuredWidth, imageHeight)
                    .Placeholder(Resource.Drawable.ic_photo_gray_24dp)
                    .Into(Image);
            });
        }

        /// <summary>
        /// Unlike the static-image paths, the clear happens inside the posted work, the height
        /// always uses the aspect-ratio calculation with no fallback, and no placeholder is set.
        /// </summary>
        private void BindGif(int realWidth, int realHeight, string gifUrl)
        {
            Image.Post(() =>
            {
                Glide.With(Image).Clear(Image);
                if (gifUrl.IsNotNullOrWhiteSpace())
                {
                    int imageHeight = ImageHelper.GetAspectRatioHeight(Image.MeasuredWidth, realWidth, realHeight, Image.Context.Resources.DisplayMetrics.Density);
                    Image.LayoutParameters.Height = imageHeight;

                    Glide
                        .With(Image)
                        .Load(gifUrl)
                        .Override(Image.MeasuredWidth, imageHeight)
                        .Into(Image);
                }
            });
        }

        private void BindTime(string createdAtLabel)
        {
            Time.Visibility = ViewStates.Visible;
            Time.Text = createdAtLabel;
        }

        private void BindAcknownledgmentIcon(Guid messageId, bool sendingFailed)
        {
            // The acknowledgment icon and the failure icon are shown alternately: a failed send
            // hides this one, and BindSendingFailedIcon shows the other.
            AcknowledgmentIcon.Visibility = sendingFailed ? ViewStates.Gone : ViewStates.Visible;
            _acknowledgmentImageBinder.SetValue(messageId);

            // While the id is Guid.Empty the image pulses between full and 30% opacity, taking one
            // second each way and reversing forever. Once PropertyChanged reports a non-empty id,
            // the else branch stops the animation and restores full opacity.
            if (messageId == Guid.Empty)
            {
                AlphaAnimation anim = new AlphaAnimation(1, 0.3f);
                anim.Duration = 1000;
                anim.Interpolator = new LinearInterpolator();
                anim.RepeatCount = Animation.Infinite;
                anim.RepeatMode = RepeatMode.Reverse;
                Image.StartAnimation(anim);
            }
            else
            {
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

        public bool OnLongClick(View v)
        {
            // Long-pressing either the row or the image sends the listener a ForwardWithCopyText
            // action for this message.
            _clickListener.OnMessageLongClicked(new CopyActionParameters
            {
                ActionType = CopyMessageActionType.ForwardWithCopyText,
                SelectedMessage = ViewModel
            });

            // Returning true consumes the long press, so no click is delivered after it.
            return true;
        }

        /// <summary>
        /// Runs for every property change of the bound message and updates only the matching part,
        /// ignoring any other name. A SendingFailed change matches two branches, so both icons are
        /// refreshed.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ChatDialogMessageViewModel.Id) ||
                e.PropertyName == nameof(ChatDialogMessageViewModel.SendingFailed))
            {
                BindAcknownledgmentIcon(ViewModel.Id, ViewModel.SendingFailed);
            }

            if (e.PropertyName == nameof(ChatDialogMessageViewModel.SendingFailed))
            {
                BindSendingFailedIcon(ViewModel.SendingFailed);
            }

            if (e.PropertyName == nameof(ChatDialogMessageViewModel.Reactions))
            {
                BindReactions(ViewModel.Reactions);
            }

            if (e.PropertyName == nameof(ChatDialogMessageViewModel.ProgressPercentage))
            {
                // A progress change updates only the bar and the label; showing or hiding them is
                // left to the IsUploading branch below.
                ThemeHelper.FormatViewTextProgressBar(ProgressValue, Android.Graphics.TypefaceStyle.Normal);
                ProgressBarUpload.Progress = ViewModel.ProgressPercentage;
                ProgressValue.Text = ViewModel.ProgressPercentage.ToString() + "%";
            }

            if (e.PropertyName == nameof(ChatDialogMessageViewModel.IsUploading))
            {
                if (!ViewModel.IsUploading)
                {
                    ProgressBarLayout.Visibility = ViewStates.Invisible;
                }
                else
                {
                    ProgressBarLayout.Visibility = ViewStates.Visible; ;
                }
            }
        }

        /// <summary>
        /// Listens on the image object rather than the message, and reloads only for a change named
        /// like ChatDialogMessageViewModel.Image while the message still has an image.
        /// </summary>
        private void ImagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ChatDialogMessageViewModel.Image) && ViewModel.Image != null)
            {
                BindImage(ViewModel);
            }
        }

        /// <summary>
        /// Follows the same pattern for the GIF object; BindImage then redraws through the GIF
        /// path.
        /// </summary>
        private void GifPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ChatDialogMessageViewModel.GifViewModel) && ViewModel.GifViewModel != null)
            {
                BindImage(ViewModel);
            }
        }

        /// <summary>
        /// Any add, remove or reset in the reaction list rebinds the whole reactions view, while a
        /// change to ReactionNumber alone only updates the counter.
        /// </summary>
        private void ReactionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BindReactions(ViewModel.Reactions);
        }

        private void ReactionsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ChatDialogMessageReactionsViewModel.ReactionNumber))
            {
                Reactions.BindReactionNumber(ViewModel.Reactions.ReactionNumber);
            }
        }

        public void OnClick(View v)
        {
            // Clicks are registered only on the image. GIF messages ignore the click, and other
            // images go to the listener's image handler.
            if (v.Id == Resource.Id.outcoming_item_image)
            {
                if (ViewModel.GifViewModel == null)
                {
                    _clickListener.OnImageClicked(ViewModel);
                }
            }
        }

        /// <summary>
        /// Removes the handlers that Bind attached to the same view model objects and forwards the
        /// recycling call to the answer view, so the holder can then be bound to a different
        /// message.
        /// </summary>
        public void OnRecycled()
        {
            Answer.OnRecycled();

            if (ViewModel.Image != null)
            {
                ViewModel.Image.PropertyChanged -= ImagePropertyChanged;
            }
            if (ViewModel.GifViewModel != null)
            {
                ViewModel.GifViewModel.PropertyChanged -= GifPropertyChanged;
            }
            ViewModel.Reactions.AllReactions.CollectionChanged -= ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged -= ReactionsChanged;
            ViewModel.PropertyChanged -= PropertyChanged;
        }

        public ConstraintLayout RootLayout { get; set; }

        public ConstraintLayout BubbleLayout { get; set; }

        public RoundedFrameLayout RoundedLayout { get; set; }

        public LinearLayout ProgressBarLayout { get; set; }

        public TextView Time { get; set; }

        public TextView ProgressValue { get; set; }

        public ProgressBar ProgressBarUpload { get; set; }

        public ImageView AcknowledgmentIcon { get; set; }

        public ImageView SendingFailedIcon { get; set; }

        public ChatMessageReactionsView Reactions { get; set; }

        public ImageView Image { get; set; }

        public ChatOutcomingMessageInlaidAnswerView Answer { get; set; }

        /// <summary>
        /// Set by Bind and read by every handler; it stays null until the first Bind.
        /// </summary>
        public ChatDialogMessageViewModel ViewModel { get; set; }
    }
}
