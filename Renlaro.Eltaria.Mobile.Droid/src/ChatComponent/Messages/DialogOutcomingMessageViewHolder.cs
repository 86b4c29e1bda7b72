/*
 * Renders one outgoing chat message in a RecyclerView row and keeps it current while the row is on
 * screen. The constructor looks up the child views once and wires preview, reaction and long-press
 * events. Bind subscribes to the message view model, its reactions and its link preview, then lays
 * out the text, status icons, reactions, preview and reply view. After that, each property-change
 * event re-runs only the bind steps it affects, so a late-loading preview or a send failure
 * updates the row in place. OnRecycled undoes Bind's subscriptions, so it has to run between one
 * Bind and the next.
 */
using System;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Media;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Google.Android.Material.Dialog;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Resources.Constants;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Links;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.Utilities.Constants;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Xamarin.Essentials;
using AndroidX.Core.Graphics.Drawable;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using ChatDialogMessageReactionsViewModel = Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionsViewModel;
using ChatDialogMessageReactionDetailViewModel = Eltaria.Mobile.Core.ViewModels.Reactions.CustomReactionDetailViewModel;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    /// <summary>
    /// Registers the Java peer class under this name so the Android runtime can create and refer to
    /// this managed type.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.DialogOutcomingMessageViewHolder")]
    public class DialogOutcomingMessageViewHolder : RecyclerView.ViewHolder, View.IOnLongClickListener, IOnViewHolderRecycled
    {
        /// <summary>
        /// Formats message text into the Text view; it is created once per holder with the theme's
        /// outgoing foreground color.
        /// </summary>
        private TextParsers.Chat.AndroidChatMessageParserComponent _chatMessageParser;
        /// <summary>
        /// One binder serves both the bubble's own acknowledgment icon and the link preview view,
        /// which is passed this same instance, so the status shows in whichever place is active.
        /// </summary>
        private ChatAcknowledgmentImageViewTargetBinding _acknowledgmentImageBinder;
        private IChatMessageClickListener _clickListener;
        /// <summary>
        /// The preview object LinkPreviewChanged is attached to right now. It is kept apart from
        /// ViewModel.LinkPreview so the handler can still be removed from the old object after the
        /// view model swaps in a new one.
        /// </summary>
        private LinkPreviewViewModel _boundLinkPreview;

        /// <summary>
        /// JNI constructor used when the runtime wraps an existing Java object; no views are
        /// resolved, so the view properties stay null.
        /// </summary>
        public DialogOutcomingMessageViewHolder(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Resolves every child view once per holder, not per bind. Only the time label and text
        /// IDs come from accessors; the rest are fixed resource IDs.
        /// </summary>
        public DialogOutcomingMessageViewHolder(View itemView, MessageDefaultElementAccessors accessors, IChatMessageClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            itemView.SetOnLongClickListener(this);

            RootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.OutcomingMessageMainConstraintLayout);
            RoundedLayout = itemView.FindViewById<RoundedFrameLayout>(Resource.Id.ChatOutcomingMessageFrameLayout);
            BubbleLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.OutcomingMessageConstraintLayout);
            LinkPreview = itemView.FindViewById<ChatLinkPreviewView>(Resource.Id.OutcomingMessageLinkPreviewView);
            // These preview and reaction view events live as long as the holder and are not
            // removed in OnRecycled, because the views themselves are reused across binds.
            LinkPreview.PreviewClicked += LinkPreview_PreviewClicked;
            LinkPreview.PreviewLongPressed += LinkPreview_PreviewLongPressed;
            LinkPreview.SetOutcomingColors();

            AcknowledgmentIcon = itemView.FindViewById<ImageView>(Resource.Id.ChatOutcomingMessageIconImageView);
            SendingFailedIcon = itemView.FindViewById<ImageView>(Resource.Id.OutcomingMessageStatusImageView);
            Time = itemView.FindViewById<TextView>(accessors.OutcomingTextTimeLabelId);
            Text = itemView.FindViewById<TextView>(accessors.OutcomingTextId);
            Reactions = itemView.FindViewById<ChatMessageReactionsView>(Resource.Id.OutcomingMessageReactionsView);
            Answer = itemView.FindViewById<ChatOutcomingMessageInlaidAnswerView>(Resource.Id.OutcomingMessageAnswerMessageView);
            Reactions.ShowAvailableReactions += ShowAvailableReactions;
            Reactions.ShowReactionsDetail += ShowReactionsDetail;

            _chatMessageParser = new AndroidChatMessageParserComponent(ThemeService.Instance.ChatOutcomingMessageForegroundColor.ToAndroidColor());
            _acknowledgmentImageBinder = new ChatAcknowledgmentImageViewTargetBinding(AcknowledgmentIcon);
            _clickListener = clickListener;
        }

        /// <summary>
        /// Opens the link only for a bound view model whose preview is non-empty and has a
        /// non-blank link; a tap before Bind or on an empty preview does nothing.
        /// </summary>
        private void LinkPreview_PreviewClicked(object sender, EventArgs e)
        {
            if (ViewModel != null && ViewModel.LinkPreview != null && !ViewModel.LinkPreview.IsEmpty && ViewModel.LinkPreview.Link.IsNotNullOrWhiteSpace())
                _clickListener.OnLinkClicked(ViewModel.LinkPreview.Link);
        }

        /// <summary>
        /// Reports the LinkPreviewMessage action so the listener can tell a preview long-press from
        /// a bubble long-press, which reports MessageBubble.
        /// </summary>
        private void LinkPreview_PreviewLongPressed(object sender, EventArgs e)
        {
            _clickListener.OnMessageLongClicked(new CopyActionParameters
            {
                SelectedMessage = ViewModel,
                ActionType = CopyMessageActionType.LinkPreviewMessage
            });
        }

        /// <summary>
        /// async void because it is an event handler; it reads ViewModel at tap time and passes the
        /// message id plus the reaction group key and id to the detail screen.
        /// </summary>
        private async void ShowReactionsDetail(object sender, EventArgs e)
        {
            await NavigationService.Instance.Navigate<ChatDialogMessageReactionDetailViewModel, ChatDialogMessageReactionDetailViewModel.Navigation>(new ChatDialogMessageReactionDetailViewModel.Navigation(ViewModel.Id, ViewModel.Reactions.GroupKey, ViewModel.Reactions.GroupId));
        }

        /// <summary>
        /// Goes through the app messenger rather than the click listener, with this holder as the
        /// message sender.
        /// </summary>
        private void ShowAvailableReactions(object sender, EventArgs e)
        {
            EltariaMvxMessenger.Instance.Publish(new ShowAvailableReactionsMessage(this, ViewModel));
        }

        /// <summary>
        /// Subscriptions come before rendering so later changes are caught. BindLinkPreview calls
        /// BindTime, BindAcknownledgmentIcon and BindSendingFailedIcon itself, so the time label is
        /// only set through that call.
        /// </summary>
        public void Bind(ChatDialogMessageViewModel message)
        {
            ViewModel = message;
            ViewModel.Reactions.AllReactions.CollectionChanged += ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged += ReactionsChanged;
            ViewModel.PropertyChanged += PropertyChanged;
            // Records which preview received LinkPreviewChanged, so the same object can be
            // detached later.
            _boundLinkPreview = ViewModel.LinkPreview;
            if (ViewModel.LinkPreview != null)
                ViewModel.LinkPreview.PropertyChanged += LinkPreviewChanged;

            BindText(message);
            BindAcknownledgmentIcon(message.Id, message.SendingFailed, message.LinkPreview);
            BindSendingFailedIcon(message.SendingFailed, message.LinkPreview);
            BindReactions(message.Reactions);
            BindLinkPreview(message);
            BindAnswer(message);
        }

        /// <summary>
        /// The reply view is shown only when the message answers another (OriginalMessage is
        /// non-null), and it gets the whole message view model.
        /// </summary>
        private void BindAnswer(ChatDialogMessageViewModel message)
        {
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

        /// <summary>
        /// The time appears in exactly one place: inside a non-empty preview, or else in the
        /// bubble's own label. For example, with a null preview the label is shown with
        /// createdAtLabel.
        /// </summary>
        public void BindTime(String createdAtLabel, LinkPreviewViewModel linkPreview)
        {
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

        /// <summary>
        /// Chooses one of three layouts. If the message is only a link and its preview is loaded
        /// and non-empty, the text is hidden and the preview moves to the top. If the link is first
        /// or last and the preview is loaded, the link is cut from the text. Otherwise the full
        /// text is shown. In both text cases the preview sits 8dp below the text.
        /// </summary>
        private void BindText(ChatDialogMessageViewModel message)
        {
            var linkParser = new LinkParser();

            try
            {
                // Resets to 15sp on every bind because a reused holder may still carry 40sp from
                // an earlier emoji-only message.
                Text.SetTextSize(Android.Util.ComplexUnitType.Sp, 15);

                if (message.ContainsOnlyLink && message.LinkPreview != null && message.LinkPreview.HasLoadedPreview && !message.LinkPreview.IsEmpty)
                {
                    // The text is hidden, so the preview is pinned to the bubble's top with zero
                    // margin.
                    var constraint = new ConstraintSet();
                    constraint.Clone(BubbleLayout);
                    constraint.Connect(LinkPreview.Id, ConstraintSet.Top, ConstraintSet.ParentId, ConstraintSet.Top, 0);
                    constraint.ApplyTo(BubbleLayout);

                    Text.Text = string.Empty;
                    Text.Visibility = ViewStates.Gone;
                }
                else if (message.ContainsLinkFirstPosition || message.ContainsLinkLastPosition)
                {
                    if (message.LinkPreview != null && message.LinkPreview.HasLoadedPreview && !message.LinkPreview.IsEmpty)
                    {
                        var constraint = new ConstraintSet();
                        constraint.Clone(BubbleLayout);

                        // Converts 8dp to pixels: density 2.0 gives 16px, and density 2.625 gives
                        // Math.Round(21.0), which is 21px.
                        var bottomMargin = (int)Math.Round(8 * base.ItemView.Context.Resources.DisplayMetrics.Density);
                        constraint.Connect(LinkPreview.Id, ConstraintSet.Top, Text.Id, ConstraintSet.Bottom, bottomMargin);
                        constraint.ApplyTo(BubbleLayout);

                        var messageText = message.Text;
                        messageText = (new Regex(Regex.Escape(message.LinkPreview.Link ?? String.Empty)).Replace(messageText, String.Empty, 1)).ValueOrEmpty().Trim();

                        _chatMessageParser.SetValue(Text, messageText);
                        Text.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        var constraint = new ConstraintSet();
                        constraint.Clone(BubbleLayout);

                        var bottomMargin = (int)Math.Round(8 * base.ItemView.Context.Resources.DisplayMetrics.Density);
                        constraint.Connect(LinkPreview.Id, ConstraintSet.Top, Text.Id, ConstraintSet.Bottom, bottomMargin);
                        constraint.ApplyTo(BubbleLayout);

                        _chatMessageParser.SetValue(Text, message.Text);
                        Text.Visibility = ViewStates.Visible;

                        // A single-emoji message is enlarged to 40sp, overriding the 15sp set at
                        // the top.
                        if (message.Text.ContainsOneEmojiOnly())
                        {
                            Text.SetTextSize(Android.Util.ComplexUnitType.Sp, 40);
                        }
                    }
                }
                else
                {
                    var constraint = new ConstraintSet();
                    constraint.Clone(BubbleLayout);

                    var bottomMargin = (int)Math.Round(8 * base.ItemView.Context.Resources.DisplayMetrics.Density);
                    constraint.Connect(LinkPreview.Id, ConstraintSet.Top, Text.Id, ConstraintSet.Bottom, bottomMargin);
                    constraint.ApplyTo(BubbleLayout);

                    _chatMessageParser.SetValue(Text, message.Text);
                    Text.Visibility = ViewStates.Visible;

                    if (message.Text.ContainsOneEmojiOnly())
                    {
                        Text.SetTextSize(Android.Util.ComplexUnitType.Sp, 40);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with the text, the link-position flags and the serialized
                // preview, then falls back to a plain layout.
                AppLogger.Instance.TrackException(ex, new System.Collections.Generic.Dictionary<string, string> { { "DialogOutcomingMessageViewHolder text", message.Text }, { "DialogOutcomingMessageViewHolder ContainsLinkFirstPosition", message.ContainsLinkFirstPosition.ToString() }, { "DialogOutcomingMessageViewHolder ContainsOnlyLink", message.ContainsOnlyLink.ToString() }, { "DialogOutcomingMessageViewHolder LinkPreview", JsonConvert.SerializeObject(message.LinkPreview) } });

                var constraint = new ConstraintSet();
                constraint.Clone(RootLayout);

                var bottomMargin = (int)Math.Round(8 * base.ItemView.Context.Resources.DisplayMetrics.Density);
                constraint.Connect(LinkPreview.Id, ConstraintSet.Top, Text.Id, ConstraintSet.Bottom, bottomMargin);
                constraint.ApplyTo(RootLayout);

                // Assigns the raw text directly, bypassing the parser that may have thrown.
                Text.Text = message.Text;
                Text.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Checks only for a null preview, unlike the time and failure icon, so an empty preview
        /// still takes over the icon. Without a preview, the bubble icon is hidden when sending
        /// failed and otherwise bound to the message id.
        /// </summary>
        public void BindAcknownledgmentIcon(Guid messageId, bool sendingFailed, LinkPreviewViewModel linkPreview)
        {
            if (linkPreview != null)
            {
                AcknowledgmentIcon.Visibility = ViewStates.Gone;
                LinkPreview.BindAcknownledgementIcon(_acknowledgmentImageBinder, messageId, sendingFailed);
            }
            else
            {
                AcknowledgmentIcon.Visibility = sendingFailed ? ViewStates.Gone : ViewStates.Visible;
                _acknowledgmentImageBinder.SetValue(messageId);
            }
        }

        /// <summary>
        /// The failure icon moves into the preview when the preview is non-empty; otherwise the
        /// bubble's own icon is visible only when sending failed.
        /// </summary>
        public void BindSendingFailedIcon(bool sendingFailed, LinkPreviewViewModel linkPreview)
        {
            if (linkPreview != null && !linkPreview.IsEmpty)
            {
                SendingFailedIcon.Visibility = ViewStates.Gone;
                LinkPreview.BindSendingFailedIcon(sendingFailed);
            }
            else
            {
                SendingFailedIcon.Visibility = sendingFailed ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        private void BindReactions(ChatDialogMessageReactionsViewModel reactions)
        {
            Reactions.BindReactions(reactions);
        }

        /// <summary>
        /// Without a usable preview, the rounded frame and bubble wrap their content. With one,
        /// both stretch to their constraints so the preview gets the full width. The time and icons
        /// are bound again afterward because where they go depends on the preview.
        /// </summary>
        private void BindLinkPreview(ChatDialogMessageViewModel message)
        {
            if (message.LinkPreview is null || message.LinkPreview.IsEmpty)
            {
                LinkPreview.Visibility = ViewStates.Gone;
                var constraint = new ConstraintSet();
                constraint.Clone(RootLayout);

                constraint.ConstrainDefaultWidth(RoundedLayout.Id, ConstraintSet.MatchConstraintWrap);
                constraint.ConstrainDefaultWidth(BubbleLayout.Id, ConstraintSet.MatchConstraintWrap);
                constraint.ConstrainWidth(RoundedLayout.Id, ConstraintSet.WrapContent);
                constraint.ConstrainWidth(BubbleLayout.Id, ConstraintSet.WrapContent);

                constraint.ApplyTo(RootLayout);
            }
            else
            {
                var constraint = new ConstraintSet();
                constraint.Clone(RootLayout);

                constraint.ConstrainDefaultWidth(RoundedLayout.Id, ConstraintSet.MatchConstraintSpread);
                constraint.ConstrainDefaultWidth(BubbleLayout.Id, ConstraintSet.MatchConstraintSpread);
                constraint.ConstrainWidth(RoundedLayout.Id, ConstraintSet.MatchConstraint);
                constraint.ConstrainWidth(BubbleLayout.Id, ConstraintSet.MatchConstraint);

                constraint.ApplyTo(RootLayout);

                LinkPreview.Visibility = ViewStates.Visible;
                // The preview view receives the shared acknowledgment binder so it can show the
                // status itself.
                LinkPreview.Bind(message, _acknowledgmentImageBinder);
            }

            BindTime(message.CreatedAtLabel, message.LinkPreview);
            BindAcknownledgmentIcon(message.Id, message.SendingFailed, message.LinkPreview);
            BindSendingFailedIcon(message.SendingFailed, message.LinkPreview);
        }

        public ConstraintLayout RootLayout { get; set; }
        public ConstraintLayout BubbleLayout { get; set; }
        public RoundedFrameLayout RoundedLayout { get; set; }
        public TextView Time { get; set; }
        public TextView Text { get; set; }
        public ImageView AcknowledgmentIcon { get; set; }
        public ImageView SendingFailedIcon { get; set; }
        public ChatMessageReactionsView Reactions { get; set; }
        public ChatLinkPreviewView LinkPreview { get; set; }
        public ChatOutcomingMessageInlaidAnswerView Answer{ get; set; }
        public ChatDialogMessageViewModel ViewModel { get; set; }

        /// <summary>
        /// Returns true to consume the long press once it is reported as a MessageBubble action.
        /// </summary>
        public bool OnLongClick(View v)
        {
            _clickListener.OnMessageLongClicked(new CopyActionParameters
            {
                SelectedMessage = ViewModel,
                ActionType = CopyMessageActionType.MessageBubble
            });

            return true;
        }

        /// <summary>
        /// Dispatches on the property-name string. SendingFailed refreshes both status icons; Id
        /// refreshes only the acknowledgment.
        /// </summary>
        private void PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Id" || e.PropertyName == "SendingFailed")
                BindAcknownledgmentIcon(ViewModel.Id, ViewModel.SendingFailed, ViewModel.LinkPreview);

            if (e.PropertyName == "SendingFailed")
                BindSendingFailedIcon(ViewModel.SendingFailed, ViewModel.LinkPreview);

            if (e.PropertyName == "Reactions")
                BindReactions(ViewModel.Reactions);

            // A new preview object takes over the LinkPreviewChanged subscription from the old one.
            if (e.PropertyName == "LinkPreview")
            {
                PropertyChangedSubscription.Move(ref _boundLinkPreview, ViewModel.LinkPreview, LinkPreviewChanged);
                BindLinkPreview(ViewModel);
                BindTime(ViewModel.CreatedAtLabel, ViewModel.LinkPreview);
                BindSendingFailedIcon(ViewModel.SendingFailed, ViewModel.LinkPreview);
                BindAcknownledgmentIcon(ViewModel.Id, ViewModel.SendingFailed, ViewModel.LinkPreview);
            }

            if (e.PropertyName == "OriginalMessage")
                BindAnswer(ViewModel);
        }

        /// <summary>
        /// Ignores events while there is no non-empty preview. When HasLoadedPreview turns true,
        /// both layout and text are redone, because BindText's branches depend on it to hide the
        /// text or strip the link.
        /// </summary>
        private void LinkPreviewChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (ViewModel.LinkPreview is null || ViewModel.LinkPreview.IsEmpty)
                return;

            if (e.PropertyName == "IsLoadingPreview")
                LinkPreview.BindIsLoading(ViewModel.LinkPreview.IsLoadingPreview);

            if (e.PropertyName == "HasLoadedPreview" && ViewModel.LinkPreview.HasLoadedPreview)
            {
                BindLinkPreview(ViewModel);
                BindText(ViewModel);
            }
        }

        /// <summary>
        /// Any change to the reactions collection rebinds the whole reactions view.
        /// </summary>
        private void ReactionsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            BindReactions(ViewModel.Reactions);
        }

        /// <summary>
        /// Only ReactionNumber is updated in place; other reaction property changes are ignored
        /// here.
        /// </summary>
        private void ReactionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ReactionNumber")
                Reactions.BindReactionNumber(ViewModel.Reactions.ReactionNumber);
        }

        /// <summary>
        /// Reads ViewModel, so it must only run after Bind. The preview handler is detached through
        /// _boundLinkPreview, not ViewModel.LinkPreview, because the view model may have replaced
        /// its preview since the subscription was made.
        /// </summary>
        public void OnRecycled()
        {
            Answer.OnRecycled();
            PropertyChangedSubscription.Move(ref _boundLinkPreview, null, LinkPreviewChanged);
            ViewModel.Reactions.AllReactions.CollectionChanged -= ReactionsCollectionChanged;
            ViewModel.Reactions.PropertyChanged -= ReactionsChanged;
            ViewModel.PropertyChanged -= PropertyChanged;
        }
    }
}
