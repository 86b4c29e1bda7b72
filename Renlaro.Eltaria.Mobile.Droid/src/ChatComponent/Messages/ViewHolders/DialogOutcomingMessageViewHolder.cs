/*
 * Shows an outgoing chat message in a list row. The constructor finds the child views, wires the
 * link-preview and long-click handlers and applies outgoing styling. Bind then fills the text and
 * link preview from a ChatDialogMessageViewModel. Layout is switched with ConstraintSet edits, so
 * the preview sits at the top of the bubble when the message is only a link, and below the text
 * otherwise. After binding, the holder listens to the view model and its LinkPreview and rebinds
 * as the preview is replaced or finishes loading, until OnRecycled detaches those listeners.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Theme;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
    public class DialogOutcomingMessageViewHolder : BaseDialogOutcomingViewHolder
	{
        /// <summary>
        /// Renders message text into _textView and is created with the theme's outgoing foreground
        /// color.
        /// </summary>
        AndroidChatMessageParserComponent _chatMessageParser;
        ConstraintLayout _rootLayout;
        ConstraintLayout _bubbleLayout;
        RoundedFrameLayout _roundedLayout;
        TextView _textView;

        // Link Preview
        ChatLinkPreviewView _linkPreviewView;
        /// <summary>
        /// The preview instance LinkPreviewChanged is attached to, kept so
        /// PropertyChangedSubscription.Move can detach it when the view model swaps in a new
        /// preview.
        /// </summary>
        INotifyPropertyChanged _subscribedLinkPreview;

        protected override CopyMessageActionType CopyMessageActionType => CopyMessageActionType.CopyMessage;

        /// <summary>
        /// JNI constructor used when the runtime recreates the managed wrapper; it looks up no
        /// views, so these fields stay unset.
        /// </summary>
        public DialogOutcomingMessageViewHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DialogOutcomingMessageViewHolder(View itemView) : base(itemView)
        {
            // Root
            _rootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.ConstrainedRoot);
            _roundedLayout = itemView.FindViewById<RoundedFrameLayout>(Resource.Id.RoundedFrameLayout);

            // Bubble
            _bubbleLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.BackgroundRoundedLayout);

            // Link Preview
            _linkPreviewView = itemView.FindViewById<ChatLinkPreviewView>(Resource.Id.LinkPreviewView);
            _linkPreviewView.PreviewClicked += LinkPreview_PreviewClicked;
            _linkPreviewView.PreviewLongPressed += LinkPreview_PreviewLongPressed;
            // Switches the preview to the outgoing color scheme once, since every row built here
            // is outgoing.
            _linkPreviewView.SetOutcomingColors();

            // Header
            _acknowledgmentIcon = itemView.FindViewById<ImageView>(Resource.Id.StatusImageView);
            _sendingFailedIcon = itemView.FindViewById<ImageView>(Resource.Id.ErrorImageView);
            _timeView = itemView.FindViewById<TextView>(Resource.Id.TxtTime);

            _textView = itemView.FindViewById<TextView>(Resource.Id.TxtMessage);
            _reactionsView = itemView.FindViewById<Views.Controls.Reactions.ReactionsView>(Resource.Id.ReactionsView);
            _answerView = itemView.FindViewById<ChatMessageInlaidAnswerView>(Resource.Id.ViewChatMessageInlaidAnswerView);

            _chatMessageParser = new AndroidChatMessageParserComponent(ThemeService.Instance.ChatOutcomingMessageForegroundColor.ToAndroidColor());

            // Called only after the inherited header, reaction and answer view fields above are
            // assigned from this layout.
            InitBase();

            // Background  
            View outcomingChatMessageBubble = itemView.FindViewById<View>(Resource.Id.BackgroundRoundedLayout);
            if (outcomingChatMessageBubble != null)
                outcomingChatMessageBubble.FormatChatOutcomingMessageBubble();

            // Text
            _textView.FormatChatOutcomingMessageText();

            // Long Click (Copy)
            if (_textView != null)
            {
                // Removing before adding keeps a single OnLongClick subscription on the text view.
                _textView.LongClick -= OnLongClick;
                _textView.LongClick += OnLongClick;
            }
        }

        void LinkPreview_PreviewClicked(object sender, EventArgs e)
        {
            // Opens the link only for a non-empty preview whose link is not blank; other taps do
            // nothing.
            if (_viewModel != null && _viewModel.LinkPreview != null && !_viewModel.LinkPreview.IsEmpty && _viewModel.LinkPreview.Link.IsNotNullOrWhiteSpace())
            {
                _viewModel.OpenLinkCommand.Execute();
            }
        }

        void LinkPreview_PreviewLongPressed(object sender, EventArgs e)
        {
            // A long press on the preview raises the same LongClickEvent as the message itself,
            // passing the bound view model.
            LongClickEvent?.Invoke(this, _viewModel);
        }

        public override void Bind(ChatDialogMessageViewModel message)
        {
            base.Bind(message);

            // These handlers stay subscribed until OnRecycled removes them; base.Bind runs it
            // before a rebind too.
            _viewModel.PropertyChanged += PropertyChanged;
            // Remembers which preview instance got the handler, so a later LinkPreview replacement
            // can move the subscription off it.
            _subscribedLinkPreview = _viewModel.LinkPreview;
            if (_viewModel.LinkPreview != null)
            {
                _viewModel.LinkPreview.PropertyChanged += LinkPreviewChanged;
            }

            // Text is bound before the preview: BindText picks the text layout from the preview's
            // loaded state, while BindLinkPreview sets bubble width and preview visibility.
            BindText(message);
            BindLinkPreview(message);
        }

        void BindText(ChatDialogMessageViewModel message)
        {
            try
            {
                // Resets to 15sp on every bind, because a reused row may still carry the 40sp
                // single-emoji size.
                _textView.SetTextSize(Android.Util.ComplexUnitType.Sp, 15);

                // (URL ONLY)
                // Set the 'y' constraint to the top
                // Clear and hide the textView
                if (message.ContainsOnlyLink && message.LinkPreview != null && message.LinkPreview.HasLoadedPreview && !message.LinkPreview.IsEmpty)
                {
                    var constraintSet = new ConstraintSet();
                    constraintSet.Clone(_bubbleLayout);
                    constraintSet.Connect(_linkPreviewView.Id,
                             ConstraintSet.Top, // view's side
                             0, // other view's id
                             ConstraintSet.Top,
                             0);

                    constraintSet.ApplyTo(_bubbleLayout);
                    _textView.Text = string.Empty;
                    _textView.Visibility = ViewStates.Gone;
                    // Returning here skips the emoji sizing below.
                    return;
                }

                // (IF URL IS IN THE TEXT MESSAGE)
                // Remove the link from the message
                // Set the 'y' constraint below the text
                if ((message.ContainsLinkFirstPosition || message.ContainsLinkLastPosition) && message.LinkPreview != null && message.LinkPreview.HasLoadedPreview && !message.LinkPreview.IsEmpty)
                {
                    var constraintSet = new ConstraintSet();
                    constraintSet.Clone(_bubbleLayout);
                    // 8dp converted to pixels; at density 2.75 this is Math.Round(22.0) = 22 px.
                    var marginTop = (int)Math.Round((8 * ItemView.Context.Resources.DisplayMetrics.Density));
                    constraintSet.Connect(_linkPreviewView.Id,
                             ConstraintSet.Top, // view's side
                             _textView.Id,                 // other view's id
                             ConstraintSet.Bottom,
                             marginTop);

                    constraintSet.ApplyTo(_bubbleLayout);

                    var messageText = message.Text;
                    // The link is escaped so characters such as '.' and '?' match literally rather
                    // than as regex syntax.
                    var regex = new Regex(Regex.Escape(message.LinkPreview.Link ?? ""));
                    messageText = regex.Replace(messageText, string.Empty, 1).ValueOrEmpty().Trim();
                    _chatMessageParser.SetValue(_textView, messageText);
                    _textView.Visibility = ViewStates.Visible;
                    return;
                }

                {
                    // Default case, for plain text or a preview that is not loaded or is empty:
                    // the preview sits 8dp below the full, unmodified text.
                    var constraintSet = new ConstraintSet();
                    constraintSet.Clone(_bubbleLayout);
                    var marginTop = (int)Math.Round((8 * ItemView.Context.Resources.DisplayMetrics.Density));
                    constraintSet.Connect(_linkPreviewView.Id,
                             ConstraintSet.Top, // view's side
                             _textView.Id,                 // other view's id
                             ConstraintSet.Bottom,
                             marginTop);

                    constraintSet.ApplyTo(_bubbleLayout);

                    _chatMessageParser.SetValue(_textView, message.Text);
                    _textView.Visibility = ViewStates.Visible;
                }

                // Only this path reaches the emoji check, so a message made of a single emoji is
                // drawn at 40sp.
                if (message.Text.ContainsOneEmojiOnly())
                {
                    _textView.SetTextSize(Android.Util.ComplexUnitType.Sp, 40.0f);
                }
            }
            catch (Exception ex)
            {
                // Any failure while parsing or laying out is logged with the message flags and the
                // serialized preview, and the row falls back to raw text.
                AppLogger.Instance.TrackException(ex, new Dictionary<string, string>()
                {
                    { "DialogOutcomingMessageViewHolder text", message.Text },
                    { "DialogOutcomingMessageViewHolder ContainsLinkFirstPosition", message.ContainsLinkFirstPosition.ToString() },
                    { "DialogOutcomingMessageViewHolder ContainsOnlyLink", message.ContainsOnlyLink.ToString() },
                    { "DialogOutcomingMessageViewHolder LinkPreview", JsonConvert.SerializeObject(message.LinkPreview) },
                });

                // Move 'y' Constraint to TextView
                var constraintSet = new ConstraintSet();
                // Fallback layout places the preview 8dp under the text using the root layout's
                // constraints, then shows the text without parsing.
                constraintSet.Clone(_rootLayout);
                var marginTop = (int)Math.Round((8 * ItemView.Context.Resources.DisplayMetrics.Density));
                constraintSet.Connect(_linkPreviewView.Id,
                         ConstraintSet.Top, // view's side
                         _textView.Id,                 // other view's id
                         ConstraintSet.Bottom,
                         marginTop);

                constraintSet.ApplyTo(_rootLayout);

                _textView.Text = message.Text;
                _textView.Visibility = ViewStates.Visible;
            }
        }

        void BindLinkPreview(ChatDialogMessageViewModel message)
        {
            // With no preview or an empty one, the preview is hidden and the bubble and its
            // rounded frame wrap their content, so short messages get narrow bubbles.
            if (message.LinkPreview == null || message.LinkPreview.IsEmpty)
            {
                _linkPreviewView.Visibility = ViewStates.Gone;

                ConstraintSet constraintSet = new ConstraintSet();
                constraintSet.Clone(_rootLayout);
                constraintSet.ConstrainDefaultWidth(_roundedLayout.Id, ConstraintSet.MatchConstraintWrap);
                constraintSet.ConstrainDefaultWidth(_bubbleLayout.Id, ConstraintSet.MatchConstraintWrap);
                constraintSet.ConstrainWidth(_roundedLayout.Id, ConstraintSet.WrapContent);
                constraintSet.ConstrainWidth(_bubbleLayout.Id, ConstraintSet.WrapContent);
                constraintSet.ApplyTo(_rootLayout);
            }
            else
            {
                // With a preview, both layouts switch to match-constraint width so they spread
                // across the space their constraints allow, giving the preview room.
                ConstraintSet constraintSet = new ConstraintSet();
                constraintSet.Clone(_rootLayout);
                constraintSet.ConstrainDefaultWidth(_roundedLayout.Id, ConstraintSet.MatchConstraintSpread);
                constraintSet.ConstrainDefaultWidth(_bubbleLayout.Id, ConstraintSet.MatchConstraintSpread);
                constraintSet.ConstrainWidth(_roundedLayout.Id, ConstraintSet.MatchConstraint);
                constraintSet.ConstrainWidth(_bubbleLayout.Id, ConstraintSet.MatchConstraint);
                constraintSet.ApplyTo(_rootLayout);

                _linkPreviewView.Visibility = ViewStates.Visible;
                _linkPreviewView.Bind(message.LinkPreview, false);
            }
        }

        void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null view model ends the handler early.
            if (_viewModel == null)
                return;

            switch (e.PropertyName)
            {
                // Only a replaced LinkPreview matters here: the handler moves to the new instance
                // and the preview area is rebound, while the text is left as it is.
                case nameof(ChatDialogMessageViewModel.LinkPreview):
                    PropertyChangedSubscription.Move(ref _subscribedLinkPreview, _viewModel.LinkPreview, LinkPreviewChanged);
                    BindLinkPreview(_viewModel);
                    break;
            }
        }

        void LinkPreviewChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes are ignored while there is no view model or while the preview is missing or
            // empty.
            if (_viewModel?.LinkPreview == null || (_viewModel?.LinkPreview.IsEmpty ?? true))
                return;

            switch (e.PropertyName)
            {
                // Property names are matched as literal strings, so renaming these LinkPreview
                // properties would silently stop these updates.
                case "IsLoadingPreview":
                    _linkPreviewView.BindIsLoading(_viewModel.LinkPreview.IsLoadingPreview);
                    break;

                // When loading finishes, both preview and text are rebound, because BindText only
                // strips the link and moves the preview once HasLoadedPreview is true.
                case "HasLoadedPreview":
                    if (_viewModel.LinkPreview.HasLoadedPreview)
                    {
                        BindLinkPreview(_viewModel);
                        BindText(_viewModel);
                    }
                    break;
            }
        }

        /// <summary>
        /// Detaches the handlers added in Bind before the base recycle runs; without this, a reused
        /// row would keep reacting to the previous message's changes.
        /// </summary>
        public override void OnRecycled()
        {
            if (_viewModel != null)
            {
                if (_viewModel.LinkPreview != null)
                {
                    _viewModel.LinkPreview.PropertyChanged -= LinkPreviewChanged;
                }
                _viewModel.PropertyChanged -= PropertyChanged;
            }
            base.OnRecycled();
        }
    }
}
