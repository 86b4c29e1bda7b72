/*
 * Shows one chat message row that carries a picture or a gif, with the sender's avatar, name,
 * time, reactions and an optional quoted message, inside a RecyclerView. The constructor finds the
 * views and wires click, long-click and reaction-view events. Bind stores the message view model,
 * subscribes to change events on it and its reactions, image and gif sub-models, then fills each
 * part; the handlers re-run the matching bind step when those models change. OnRecycled removes
 * the same subscriptions, so each Bind must be paired with an OnRecycled before the holder takes
 * another message. Taps go to the injected IChatMessageClickListener, while reaction events go to
 * navigation or the messenger.
 */
using System;
using System.ComponentModel;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using static Android.Views.View;
using ChatDialogMessageReactionsViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionsViewModel;
using ChatDialogMessageReactionDetailViewModel = Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    public class DialogIncomingImageMessageViewHolder : RecyclerView.ViewHolder, 
        IOnLongClickListener,
        IOnClickListener,
        IOnViewHolderRecycled
    {
        public ConstraintLayout RootLayout { get; set; }
        public ConstraintLayout BubbleLayout { get; set; }
        public RoundedFrameLayout RoundedLayout { get; set; }
        public TextView Time { get; set; }
        public TextView Username { get; set; }
        public CircleImageView UserImage { get; set; }
        public ChatMessageReactionsView Reactions { get; set; }
        public ImageView Image { get; set; }
        public ChatIncomingMessageInlaidAnswerView Answer { get; set; }
        public Space AnswerSpace { get; set; }

        /// <summary>
        /// Created once per holder around UserImage; each bind passes only the new avatar URL into
        /// it.
        /// </summary>
        private UserRoundedUrlImageViewTargetBinding _userImageBinder;
        private IChatMessageClickListener _clickListener;

        /// <summary>
        /// Set by Bind and read by every handler and by OnRecycled, so all of them assume Bind has
        /// already run.
        /// </summary>
        public ChatDialogMessageViewModel ViewModel { get; set; }

        /// <summary>
        /// Runtime constructor for rebuilding the managed wrapper from a Java handle; it finds no
        /// views and wires no listeners.
        /// </summary>
        public DialogIncomingImageMessageViewHolder(IntPtr handle, global::Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }
        
        public DialogIncomingImageMessageViewHolder(View itemView, IChatMessageClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;

            // Long presses on the row and on Image both reach OnLongClick.
            itemView.SetOnLongClickListener(this);
            RootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.item_dialog_incoming_image_message_root);
            RoundedLayout = itemView.FindViewById<RoundedFrameLayout>(Resource.Id.item_chat_detail_incoming_message_image_rounded_layout);
            BubbleLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.item_chat_detail_incoming_message_image_bubble_layout);
            Image = itemView.FindViewById<ImageView>(Resource.Id.item_chat_detail_incoming_message_image);
            UserImage = itemView.FindViewById<CircleImageView>(Resource.Id.item_chat_detail_incoming_message_image_profile_image);
            Username = itemView.FindViewById<TextView>(Resource.Id.item_chat_detail_incoming_message_image_username_label);
            Time = itemView.FindViewById<TextView>(Resource.Id.item_chat_detail_incoming_message_image_time);
            Reactions = itemView.FindViewById<ChatMessageReactionsView>(Resource.Id.item_chat_detail_incoming_message_image_reactions);
            Answer = itemView.FindViewById<ChatIncomingMessageInlaidAnswerView>(Resource.Id.item_chat_detail_incoming_message_image_answer);
            AnswerSpace = itemView.FindViewById<Space>(Resource.Id.item_chat_detail_incoming_message_image_answer_space);

            // These reaction-view subscriptions last for the holder's lifetime and are not removed
            // in OnRecycled; the handlers read whatever ViewModel is current when they fire.
            Reactions.ShowAvailableReactions += ShowAvailableReactions;
            Reactions.ShowReactionsDetail += ShowReactionsDetail;

            // OnClick tells the avatar and the image apart by view id.
            UserImage.SetOnClickListener(this);
            Image.SetOnClickListener(this);
            Image.SetOnLongClickListener(this);

            _userImageBinder = new UserRoundedUrlImageViewTargetBinding(UserImage);

            _clickListener = clickListener;
        }

        private async void ShowReactionsDetail(object sender, EventArgs e)
        {
            // Builds navigation arguments from the message id and the reaction group key and id,
            // then opens the reaction detail screen.
            var navigation = new ChatDialogMessageReactionDetailViewModel.Navigation(ViewModel.Id, ViewModel.Reactions.GroupKey, ViewModel.Reactions.GroupId);
            await NavigationService.Instance.Navigate<ChatDialogMessageReactionDetailViewModel, ChatDialogMessageReactionDetailViewModel.Navigation>(navigation);
        }

        private void ShowAvailableReactions(object sender, EventArgs e)
        {
            // Publishes through the shared messenger with this holder as sender and the bound
            // message, leaving the reaction picker to whoever subscribes.
            EltariaMvxMessenger.Instance.Publish(new ShowAvailableReactionsMessage(this, ViewModel));
        }

        public void Bind(ChatDialogMessageViewModel message)
        {
            ViewModel = message;

            // Reactions subscribers
            ViewModel.Reactions.AllReactions.CollectionChanged += ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged += ReactionsChanged;

            // Main subscriber
            ViewModel.PropertyChanged += PropertyChanged;

            // The image and gif sub-models may be null, so each is subscribed only when present;
            // OnRecycled unsubscribes under the same null checks.
            if (ViewModel.Image != null)
            {
                ViewModel.Image.PropertyChanged += ImagePropertyChanged;
            }

            if (ViewModel.GifViewModel != null)
            {
                ViewModel.GifViewModel.PropertyChanged += GifPropertyChanged;
            }

            // Each bind step sets every view it touches, so a recycled row shows nothing left over
            // from its previous message.
            BindImage(message);
            BindTime(message.CreatedAtLabel);
            BindUserImage(message.User.ImageUrl);
            BindUsername(message);
            BindReactions(message.Reactions);
            BindAnswer(message);
        }

        private void BindAnswer(ChatDialogMessageViewModel message)
        {
            // With no quoted message the answer view is hidden and AnswerSpace's bottom margin
            // drops to 0; otherwise it becomes 18dp, which ApplyDimension turns into pixels, e.g.
            // 36px at density 2.0.
            if (message.OriginalMessage == null)
            {
                Answer.Visibility = ViewStates.Gone;

                var layoutParams = (ConstraintLayout.LayoutParams)AnswerSpace.LayoutParameters;
                layoutParams.SetMargins(0, 0, 0, (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 0, AnswerSpace.Context.Resources.DisplayMetrics));
                AnswerSpace.LayoutParameters = layoutParams;
            }
            else
            {

                var layoutParams = (ConstraintLayout.LayoutParams)AnswerSpace.LayoutParameters;
                layoutParams.SetMargins(0, 0, 0, (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 18, AnswerSpace.Context.Resources.DisplayMetrics));
                AnswerSpace.LayoutParameters = layoutParams;

                // The whole message is passed to the answer view, not only OriginalMessage.
                Answer.ViewModel = message;
                Answer.Visibility = ViewStates.Visible;
            }
        }

        private void BindImage(ChatDialogMessageViewModel message)
        {
            // A gif takes priority, so a message with both a gif and an image shows only the gif.
            if (message.GifViewModel != null)
            {
                BindGif(message.GifViewModel.Width, message.GifViewModel.Height, message.GifViewModel.GifUrl);
                return;
            }

            // Clears at once, before the posted load runs, so the previous message's picture does
            // not linger in a reused row.
            Glide.With(Image).Clear(Image);

            // Only a string Image value is loaded; any other value leaves the view cleared.
            if (message.Image.Image is string imageUrl)
            {
                BindEltariaMedia(message.Image.MediaDescription.Attributes.Width, message.Image.MediaDescription.Attributes.Height, imageUrl);
            }
        }

        private void BindEltariaMedia(int realWidth, int realHeight, string imageUrl)
        {
            // Post runs the work later on the view's message queue; the sizing reads
            // Image.MeasuredWidth, which is 0 until the view has been measured.
            Image.Post(() => 
            {
                Glide.With(Image).Clear(Image);

                if (imageUrl.IsNotNullOrWhiteSpace())
                {
                    int height = 0;
                    // If either real dimension is 0 the aspect ratio cannot be used, so the height
                    // falls back to GetHdRatioHeight, which takes only the width.
                    if (realWidth != 0 && realHeight != 0)
                    {
                        height = ImageHelper.GetAspectRatioHeight(Image.MeasuredWidth, realWidth, realHeight, Image.Context.Resources.DisplayMetrics.Density);
                    }
                    else
                    {
                        height = ImageHelper.GetHdRatioHeight(Image.MeasuredWidth);
                    }

                    // Changes the existing layout params in place; Override then asks Glide to
                    // decode at the same width and height so the bitmap fits the slot.
                    Image.LayoutParameters.Height = height;

                    Glide.With(Image)
                        .Load(imageUrl)
                        .Override(Image.MeasuredWidth, height)
                        .Placeholder(Resource.Drawable.rounded_purple_background)
                        .Into(Image);
                }
            });
        }

        /// <summary>
        /// Unlike the still-image path, this one has no fallback for zero dimensions and sets no
        /// placeholder.
        /// </summary>
        private void BindGif(int realWidth, int realHeight, string gifUrl)
        {
            Image.Post(() =>
            {
                Glide.With(Image).Clear(Image);

                if (gifUrl.IsNotNullOrWhiteSpace())
                {
                    int height = ImageHelper.GetAspectRatioHeight(Image.MeasuredWidth, realWidth, realHeight, Image.Context.Resources.DisplayMetrics.Density);
                    Image.LayoutParameters.Height = height;

                    Glide.With(Image)
                        .Load(gifUrl)
                        .Override(Image.MeasuredWidth, height)
                        .Into(Image);
                }
            });
        }

        private void BindUserImage(string url)
        {
            _userImageBinder.SetValue(url);
        }

        private void BindUsername(ChatDialogMessageViewModel message)
        {
            // The sender's name shows only when there is no quoted message; with a reply the
            // answer view takes that place.
            if(message.OriginalMessage == null)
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
        /// Both the row and the image report the same reaction action for the bound message;
        /// returning true consumes the press, so no click follows it.
        /// </summary>
        public bool OnLongClick(View v)
        {
            _clickListener.OnMessageLongClicked(new CopyActionParameters()
            {
                ActionType = CopyMessageActionType.Reaction,
                SelectedMessage = ViewModel
            });
            return true;
        }

        /// <summary>
        /// Any change to the reaction collection rebinds the whole reactions view rather than
        /// applying the single change.
        /// </summary>
        private void ReactionsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            BindReactions(ViewModel.Reactions);
        }

        private void ReactionsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only ReactionNumber changes are handled, updating just the count; other property
            // names are ignored.
            if (e.PropertyName == nameof(ViewModel.Reactions.ReactionNumber))
            {
                Reactions.BindReactionNumber(ViewModel.Reactions.ReactionNumber);
                return;
            }
        }

        private void ImagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to a change named Image, the member BindImage reads from this sub-model,
            // and only while the message still has an image.
            if (e.PropertyName == nameof(ViewModel.Image) && ViewModel.Image != null)
            {
                BindImage(ViewModel);
            }
        }

        private void GifPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to a change named GifViewModel while the message still has a gif, then
            // reruns the full image bind.
            if (e.PropertyName == nameof(ViewModel.GifViewModel) && ViewModel.GifViewModel != null)
            {
                BindImage(ViewModel);
            }
        }

        /// <summary>
        /// Handles only two property names: Reactions rebinds the reactions view and
        /// OriginalMessage rebinds the answer area; all others are ignored.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.Reactions))
            {
                BindReactions(ViewModel.Reactions);
                return;
            }

            if(e.PropertyName == nameof(ViewModel.OriginalMessage))
            {
                BindAnswer(ViewModel);
            }
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.item_chat_detail_incoming_message_image_profile_image)
            {
                _clickListener.OnUserImageClicked(ViewModel.User.Id);
                return;
            }

            if (v.Id == Resource.Id.item_chat_detail_incoming_message_image)
            {
                // Taps on a gif are swallowed; only still images are forwarded to the listener.
                if (ViewModel.GifViewModel == null)
                {
                    _clickListener.OnImageClicked(ViewModel);
                }
                
                return;
            }
        }

        /// <summary>
        /// Must run while ViewModel is still the message given to Bind, so that the handlers
        /// removed are the ones that were added; the answer view is recycled first.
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
    }
}
