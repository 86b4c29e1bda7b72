/*
 * Binds one incoming chat message view model to its row in a RecyclerView. The constructor looks
 * up the child views and wires click, long-press and reaction events. Bind then fills the avatar,
 * name, text, reactions, link preview, time and quoted answer. Bind also subscribes to change
 * events on the message, its reactions and its link preview, so the row re-renders when they
 * change: for example, once a preview finishes loading, the layout switches from plain text to
 * text plus a preview card. OnRecycled removes those subscriptions, so each Bind must be followed
 * by OnRecycled before the holder is bound to another message.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Cache;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Java.Net;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Messenging.Clock;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using ChatDialogMessageReactionsViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionsViewModel;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    public class DialogIncomingMessageViewHolder : RecyclerView.ViewHolder, 
        View.IOnLongClickListener, View.IOnClickListener, IOnViewHolderRecycled
    {
        /// <summary>
        /// Formats message text into the Text view; it is built once per holder with the theme's
        /// button colour.
        /// </summary>
        private AndroidChatMessageParserComponent _chatMessageParser;
        private UserRoundedUrlImageViewTargetBinding _userImageBinder;
        private IChatMessageClickListener _clickListener;
        /// <summary>
        /// The link preview object that currently carries LinkPreviewChanged, kept apart from
        /// ViewModel.LinkPreview so the handler can be detached from the right object after the
        /// message replaces its preview.
        /// </summary>
        private LinkPreviewViewModel _boundLinkPreview;

        public ConstraintLayout RootLayout { get; set; }

        public ConstraintLayout BubbleLayout { get; set; }

        public RoundedFrameLayout RoundedLayout { get; set; }

        public TextView Time { get; set; }

        public TextView Text { get; set; }

        public TextView Username { get; set; }

        public CircleImageView UserImage { get; set; }

        public ChatMessageReactionsView Reactions { get; set; }

        public ChatLinkPreviewView LinkPreview { get; set; }
        
        public ChatIncomingMessageInlaidAnswerView Answer { get; set; }
        
        public Space AnswerSpace { get; set; }

        public ChatDialogMessageViewModel ViewModel { get; set; }
        
        /// <summary>
        /// This runtime constructor wraps an existing Java object; it looks up no views and
        /// attaches no listeners, so all view properties and fields stay unset.
        /// </summary>
        public DialogIncomingMessageViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) 
            : base(handle, ownership)
        {

        }

        /// <summary>
        /// Child views are looked up once here and reused for every message this holder is bound
        /// to; the avatar, name, time and text ids come from accessors, the others from fixed
        /// resource ids.
        /// </summary>
        public DialogIncomingMessageViewHolder(View itemView,
            MessageDefaultElementAccessors accessors, IChatMessageClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            itemView.SetOnLongClickListener (this);
            
            RootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.layoutMessage);
            RoundedLayout = itemView.FindViewById<RoundedFrameLayout>(Resource.Id.layoutTextContainer);
            BubbleLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.bubbleLayout);
            LinkPreview = itemView.FindViewById<ChatLinkPreviewView>(Resource.Id.linkPreview);
            LinkPreview.SetIncomingColors();
            UserImage = itemView.FindViewById<CircleImageView>(accessors.IncomingUserAvatarId);
            Username = itemView.FindViewById<TextView>(accessors.IncomingUsernameId);
            Time = itemView.FindViewById<TextView>(accessors.IncomingTextTimeLabelId);
            Text = itemView.FindViewById<TextView>(accessors.IncomingTextId);
            Reactions = itemView.FindViewById<ChatMessageReactionsView>(Resource.Id.groupReactionsContainer);
            Answer = itemView.FindViewById<ChatIncomingMessageInlaidAnswerView>(Resource.Id.answer);
            AnswerSpace = itemView.FindViewById<Space>(Resource.Id.answerSpace);
            // These handlers are attached once for the holder's lifetime and read ViewModel when
            // they fire, so they act on whichever message is bound at that moment.
            Reactions.ShowAvailableReactions += ShowAvailableReactions;
            Reactions.ShowReactionsDetail += ShowReactionsDetail;
            UserImage.SetOnClickListener(this);
            LinkPreview.PreviewClicked += LinkPreview_PreviewClicked;
            LinkPreview.PreviewLongPressed += LinkPreview_PreviewLongPressed;
            _chatMessageParser = new AndroidChatMessageParserComponent(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            _userImageBinder = new UserRoundedUrlImageViewTargetBinding(UserImage);
            _clickListener = clickListener;
        }

        private void LinkPreview_PreviewLongPressed(object sender, EventArgs e)
        {
            // A long press on the preview card asks only for link copying, while OnLongClick on
            // the whole row asks for all copy actions.
            _clickListener.OnMessageLongClicked(
                new CopyActionParameters
                {
                    ActionType = CopyMessageActionType.CopyLink,
                    SelectedMessage = ViewModel
                });
        }

        private void LinkPreview_PreviewClicked(object sender, EventArgs e)
        {
            // Forwards the link only when a message is bound with a non-empty preview that has a
            // non-blank link; otherwise the tap does nothing.
            if(ViewModel != null && ViewModel.LinkPreview != null && !ViewModel.LinkPreview.IsEmpty
                && ViewModel!.LinkPreview.Link.IsNotNullOrWhiteSpace())
            {
                _clickListener.OnLinkClicked(ViewModel.LinkPreview.Link);
            }
        }

        /// <summary>
        /// Opens the reaction detail screen using this message's id plus its reaction group key and
        /// group id.
        /// </summary>
        private async void ShowReactionsDetail(object sender, EventArgs e)
        {
            await global::Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance.Navigate<global::Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel,
                global::Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel.Navigation>(
                new global::Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel.Navigation(ViewModel.Id, ViewModel.Reactions.GroupKey,
                ViewModel.Reactions.GroupId));
        }

        private void ShowAvailableReactions(object sender, EventArgs e)
        {
            // Publishes through the app messenger with the holder as sender and the bound message
            // attached, leaving the response to the message's subscribers.
            var showAvailableReactionsMessage = new ShowAvailableReactionsMessage(this, ViewModel);
            EltariaMvxMessenger.Instance.Publish(showAvailableReactionsMessage);
        }

        public void Bind(ChatDialogMessageViewModel message)
        {
            ViewModel = message;
            // Handlers added here are removed in OnRecycled; binding again without recycling would
            // attach each handler a second time.
            ViewModel.Reactions.AllReactions.CollectionChanged += ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged += ReactionsChanged;
            
            ViewModel.PropertyChanged += PropertyChanged;

            // A preview object swapped in later takes over this subscription in PropertyChanged.
            _boundLinkPreview = ViewModel.LinkPreview;
            if (ViewModel.LinkPreview != null)
            {
                ViewModel.LinkPreview.PropertyChanged += LinkPreviewChanged;
            }
            
            // The sub-binders run after the subscriptions are in place; BindLinkPreview also
            // places the time label, so it runs on every bind.
            BindUserImage(message.User.ImageUrl);
            BindUsername(message);
            BindText(message);
            BindReactions(message.Reactions);
            BindLinkPreview(message);
            BindAnswer(message);
        }

        private void BindAnswer(ChatDialogMessageViewModel originalMessage)
        {
            // A message without a quoted original hides the answer view and resets the AnswerSpace
            // bottom margin to 0, so a reused row keeps no gap from an earlier answer.
            if (originalMessage.OriginalMessage == null)
            {
                Answer.Visibility = ViewStates.Gone;
                var layoutParams = (ConstraintLayout.LayoutParams)AnswerSpace.LayoutParameters; 
                layoutParams.SetMargins(0, 0, 0, (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 0, AnswerSpace.Context.Resources.DisplayMetrics));
                AnswerSpace.LayoutParameters = layoutParams;
                return;
            }
            var layoutParams1 = (ConstraintLayout.LayoutParams)AnswerSpace.LayoutParameters; 
            // With a quote shown, AnswerSpace gets an 18 dip bottom margin, for example 54 px at a
            // display density of 3.
            layoutParams1.SetMargins(0, 0, 0, (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 18, AnswerSpace.Context.Resources.DisplayMetrics));
            AnswerSpace.LayoutParameters = layoutParams1;
            Answer.ViewModel = originalMessage;
            Answer.Visibility = ViewStates.Visible;
        }

        private void BindLinkPreview(ChatDialogMessageViewModel message)
        {
            // With no preview or an empty one, the bubble and the rounded container fall back to
            // wrap-content width, so the bubble hugs its text.
            if (message.LinkPreview == null || message.LinkPreview.IsEmpty)
            {
                LinkPreview.Visibility = ViewStates.Gone;
                var constraintSet = new ConstraintSet();
                constraintSet.Clone(RootLayout);
                constraintSet.ConstrainDefaultWidth(RoundedLayout.Id, ConstraintSet.MatchConstraintWrap);
                constraintSet.ConstrainDefaultWidth(BubbleLayout.Id, ConstraintSet.MatchConstraintWrap);            
                constraintSet.ConstrainWidth(RoundedLayout.Id, ConstraintSet.WrapContent);
                constraintSet.ConstrainWidth(BubbleLayout.Id, ConstraintSet.WrapContent);
                constraintSet.ApplyTo(RootLayout);
            }
            else
            {
                // With a preview present, both containers get match-constraint spread width, so
                // the bubble stretches as far as its constraints allow and the card has room.
                var constraintSet = new ConstraintSet();
                constraintSet.Clone(RootLayout);
                constraintSet.ConstrainDefaultWidth(RoundedLayout.Id, ConstraintSet.MatchConstraintSpread);
                constraintSet.ConstrainDefaultWidth(BubbleLayout.Id, ConstraintSet.MatchConstraintSpread);            
                constraintSet.ConstrainWidth(RoundedLayout.Id, ConstraintSet.MatchConstraint);
                constraintSet.ConstrainWidth(BubbleLayout.Id, ConstraintSet.MatchConstraint);
                constraintSet.ApplyTo(RootLayout);
                
                LinkPreview.Visibility = ViewStates.Visible;
                LinkPreview.Bind(message, false);
            }

            // Where the time is shown depends on the preview, so it is redone each time the
            // preview layout is.
            BindTime(message.CreatedAtLabel, message.LinkPreview);           
        }
        
        private void BindUserImage(string url)
        {
            _userImageBinder.SetValue(url);
        }
        
        private void BindUsername(ChatDialogMessageViewModel message)
        {
            // The sender's full name appears only on messages that quote no other message; with a
            // quote, the name view is hidden.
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
        
        private void BindTime(string createdAtLabel,  LinkPreviewViewModel linkPreview)
        {
            // With a non-empty preview, the separate time label is hidden and the time is drawn
            // inside the preview card instead.
            if (linkPreview != null && !linkPreview.IsEmpty)
            {
                Time.Visibility = ViewStates.Gone;
                LinkPreview.BindTime(createdAtLabel);
            }
            else
            {
                Time.Visibility = ViewStates.Visible;
                Time.Text = createdAtLabel;
            }
        }
        
        private void BindText(ChatDialogMessageViewModel message)
        {
            try
            {
                // The size is reset to 15 dip on every bind because a reused holder may still
                // carry the 40 dip size set for a single-emoji message.
                Text.SetTextSize(ComplexUnitType.Dip, 15);
                // A message that is only a link shows no text once its preview has loaded: the
                // card is pinned to the top of the bubble and the text view is hidden.
                if (message.ContainsOnlyLink && message.LinkPreview != null
                                             && message.LinkPreview.HasLoadedPreview
                                             && !message.LinkPreview.IsEmpty)
                {
                    var constraintSet = new ConstraintSet();
                    constraintSet.Clone(BubbleLayout);
                    constraintSet.Connect(LinkPreview.Id, ConstraintSet.Top, ConstraintSet.ParentId, ConstraintSet.Top, 0);
                    constraintSet.ApplyTo(BubbleLayout);
                    Text.Text = string.Empty;
                    Text.Visibility = ViewStates.Gone;
                }
                else
                {
                    // A link at the start or end of the text is removed from the shown text once
                    // its preview has loaded, because the card shows it; until then the full text
                    // stays.
                    if (message.ContainsLinkFirstPosition || message.ContainsLinkLastPosition)
                    {
                        if (message.LinkPreview != null && message.LinkPreview.HasLoadedPreview
                                                        && !message.LinkPreview.IsEmpty)
                        {
                            var constraintSet = new ConstraintSet();
                            constraintSet.Clone(BubbleLayout);
                            // 8 dip converted to pixels and rounded, so a density of 2.75 gives a
                            // 22 px gap between the text and the card.
                            var marginText = (int)Math.Round(8 * ItemView.Context.Resources.DisplayMetrics.Density);
                            constraintSet.Connect(LinkPreview.Id, ConstraintSet.Top, Text.Id, ConstraintSet.Bottom, marginText);
                            constraintSet.ApplyTo(BubbleLayout);
                            
                            var description = message.Text;
                            var regex = new Regex(Regex.Escape(message.LinkPreview.Link ?? string.Empty));
                            description = regex.Replace(description, string.Empty, 1).ValueOrEmpty().Trim();
                            
                            _chatMessageParser.SetValue(Text, description);
                            Text.Visibility = ViewStates.Visible;
                            return;
                        }   
                    }
                    
                    // Every other case shows the parsed full text, with the preview card placed 8
                    // dip below it.
                    var constraintSet1 = new ConstraintSet();
                    constraintSet1.Clone(BubbleLayout);
                    var marginText1 = (int)Math.Round(8 * ItemView.Context.Resources.DisplayMetrics.Density);
                    constraintSet1.Connect(LinkPreview.Id, ConstraintSet.Top, Text.Id, ConstraintSet.Bottom, marginText1);
                    constraintSet1.ApplyTo(BubbleLayout);
                    
                    _chatMessageParser.SetValue(Text, message.Text);
                    Text.Visibility = ViewStates.Visible;

                    // A message made of a single emoji is enlarged to 40 dip.
                    if (message.Text.ContainsOneEmojiOnly())
                    {
                        Text.SetTextSize(ComplexUnitType.Dip, 40);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure while parsing or laying out is logged together with the message text;
                // the row then falls back to the raw, unparsed text with the preview card below
                // it.
                AppLogger.Instance.TrackException(e, new Dictionary<string, string>
                    {
                        {"DialogIncomingMessageViewHolder text", message.Text}
                    }
                );
                
                ConstraintSet constraintSet = new ConstraintSet();
                constraintSet.Clone(RootLayout);
                var marginText = (int)Math.Round(8 * ItemView.Context.Resources.DisplayMetrics.Density);
                constraintSet.Connect(LinkPreview.Id, ConstraintSet.Top, Text.Id, ConstraintSet.Bottom, marginText);
                constraintSet.ApplyTo(RootLayout);
                Text.Text = message.Text;
                Text.Visibility = ViewStates.Visible;
            }
        }

        private void BindReactions(ChatDialogMessageReactionsViewModel reactions)
        {
            Reactions.BindReactions(reactions);
        }

        /// <summary>
        /// A long press anywhere on the row asks for all copy actions; returning true marks the
        /// event as consumed.
        /// </summary>
        public bool OnLongClick(View v)
        {
            _clickListener.OnMessageLongClicked(
                new CopyActionParameters
                {
                    ActionType = CopyMessageActionType.All, 
                    SelectedMessage = ViewModel
                });
            return true;
        }

        private void ReactionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the reaction list rebinds the whole reactions view.
            BindReactions(ViewModel.Reactions);
        }

        private void ReactionsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the reaction count are forwarded; other reaction property changes
            // are ignored.
            if(e.PropertyName == nameof(ViewModel.Reactions.ReactionNumber))
            {
                Reactions.BindReactionNumber(ViewModel.Reactions.ReactionNumber);
            }
        }
        
        private void LinkPreviewChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes are ignored while the message has no preview or an empty one.
            if (ViewModel.LinkPreview == null || ViewModel.LinkPreview.IsEmpty)
            {
                return;
            }
            
            if (e.PropertyName == nameof(ViewModel.LinkPreview.IsLoadingPreview))
            {
                LinkPreview.BindIsLoading(ViewModel.LinkPreview.IsLoadingPreview);
            }
            
            // When loading succeeds, both the preview layout and the text are rebound, because
            // BindText hides the text or strips the link only once HasLoadedPreview is true.
            if (e.PropertyName == nameof(ViewModel.LinkPreview.HasLoadedPreview)
                && ViewModel.LinkPreview.HasLoadedPreview)
            {
                BindLinkPreview(ViewModel);
                BindText(ViewModel);
            }
        }

        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.Reactions))
            {
                BindReactions(ViewModel.Reactions);
            }
            
            if (e.PropertyName == nameof(ViewModel.LinkPreview))
            {
                BindLinkPreview(ViewModel);
            }
            
            if (e.PropertyName == nameof(ViewModel.LinkPreview))
            {
                // Moves the LinkPreviewChanged subscription from the previously tracked preview to
                // the new one, then redraws the card and the time for it.
                PropertyChangedSubscription.Move(ref _boundLinkPreview, ViewModel.LinkPreview, LinkPreviewChanged);
                BindLinkPreview(ViewModel);
                BindTime(ViewModel.CreatedAtLabel, ViewModel.LinkPreview);
            }
        }

        public void OnClick(View v)
        {
            // Only the avatar registers this holder as its click listener, and the id check limits
            // the action to the user_image view.
            if (v.Id == Resource.Id.user_image)
            {
                _clickListener.OnUserImageClicked(ViewModel.User.Id);
            }
        }

        public void OnRecycled()
        {
            // Detaches everything Bind attached, so ViewModel must still refer to the message that
            // was bound.
            Answer.OnRecycled();
            // Passing null ends the preview subscription held through _boundLinkPreview.
            PropertyChangedSubscription.Move(ref _boundLinkPreview, null, LinkPreviewChanged);
            ViewModel.Reactions.AllReactions.CollectionChanged -= ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged -= ReactionsChanged;
            ViewModel.PropertyChanged -= PropertyChanged;
        }
    }
}
