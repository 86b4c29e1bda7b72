/*
 * Renders an incoming chat text message inside a bubble, with an optional link preview card below
 * the text or in its place. The constructor finds the views and wires clicks, long presses and
 * theme colors. Bind then subscribes to the message and its preview, and lays out the text and the
 * preview. BindText and BindLinkPreview run again from the change handlers when the preview
 * finishes loading or is replaced, so the layout follows a preview that loads later. OnRecycled
 * undoes the subscriptions made in Bind.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Android.Graphics;
using Eltaria.Mobile.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Chat;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using MvvmCross.ViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.ViewHolders
{
    [Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.viewholders.DialogIncomingMessageViewHolder")]
    public class DialogIncomingMessageViewHolder : BaseDialogIncomingViewHolder, IOnViewHolderRecycled
    {
        ConstraintLayout _rootLayout;
        ConstraintLayout _bubbleLayout;
        RoundedFrameLayout _roundedLayout;
        TextView _textView;
        ChatLinkPreviewView _linkPreviewView;
        /// <summary>
        /// The preview object that LinkPreviewChanged is currently attached to, kept so the handler
        /// can be moved when the message's LinkPreview property is replaced.
        /// </summary>
        INotifyPropertyChanged _subscribedLinkPreview;

        /// <summary>
        /// Turns message text into the TextView's content; built once per holder and reused on
        /// every bind.
        /// </summary>
        AndroidChatMessageParserComponent _chatMessageParser;

        /// <summary>
        /// Text messages offer copying of the message, while the audio and deleted holders return
        /// None.
        /// </summary>
        protected override CopyMessageActionType CopyMessageActionType
            => CopyMessageActionType.CopyMessage;

        #region Constructors

        public DialogIncomingMessageViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public DialogIncomingMessageViewHolder(View itemView) : base(itemView)
        {
            _rootLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.messageView);
            _roundedLayout = itemView.FindViewById<RoundedFrameLayout>(Resource.Id.roundedView);
            _bubbleLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.bubbleView);
            _linkPreviewView = itemView.FindViewById<ChatLinkPreviewView>(Resource.Id.linkPreviewView);
            _linkPreviewView.SetIncomingColors();
            _userImageView = itemView.FindViewById<CircleImageView>(Resource.Id.userImage);
            _userNameView = itemView.FindViewById<TextView>(Resource.Id.dateText);
            _timeView = itemView.FindViewById<TextView>(Resource.Id.timeText);
            _textView = itemView.FindViewById<TextView>(Resource.Id.messageText);
            _reactionsView = itemView.FindViewById<ReactionsView>(Resource.Id.reactionsView);
            _answerView = itemView.FindViewById<ChatMessageInlaidAnswerView>(Resource.Id.inlaidAnswerView);

            // A tap on the preview opens the link; a long press raises the same LongClickEvent as
            // a long press on the text, passing the bound view model.
            _linkPreviewView.PreviewClicked += LinkPreview_PreviewClicked;
            _linkPreviewView.PreviewLongPressed += LinkPreview_PreviewLongPressed;

            _chatMessageParser = new AndroidChatMessageParserComponent(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            // Runs only after the inherited view fields above have been assigned.
            InitBase();
            if(_bubbleLayout is not null) 
            {
                _bubbleLayout.SetBackgroundColor(ThemeService.Instance.ChatIncomingMessageBackgroundColor.ToAndroidColor());
            }
            if(_textView != null) 
            {
                // Removing the handler before adding it keeps a single OnLongClick subscription on
                // the text view.
                _textView.LongClick -= OnLongClick;
                _textView.LongClick += OnLongClick;
            }
            ThemeHelper.FormatChatIncomingMessageText(_textView);
        }

        #endregion

        #region LinkPreview

        void LinkPreview_PreviewLongPressed(object sender, EventArgs e)
        {
            LongClickEvent?.Invoke(this, _viewModel);
        }

        void LinkPreview_PreviewClicked(object sender, EventArgs e)
        {
            // The link opens only when a non-empty preview with a non-blank link is bound; a tap
            // on a missing or empty preview does nothing.
            if (_viewModel != null && _viewModel.LinkPreview != null && !_viewModel.LinkPreview.IsEmpty && _viewModel.LinkPreview.Link.IsNotNullOrWhiteSpace())
            {
                _viewModel.OpenLinkCommand?.Execute();
            }
        }

        #endregion

        #region ChatDialogMessageViewHolder

        public override void Bind(ChatDialogMessageViewModel message)
        {
            base.Bind(message);

            // These subscriptions are removed in OnRecycled, which base.Bind also runs before a
            // rebind.
            _viewModel.PropertyChanged += PropertyChanged;
            _subscribedLinkPreview = _viewModel.LinkPreview;
            if (_viewModel.LinkPreview != null)
            {
                _viewModel.LinkPreview.PropertyChanged += LinkPreviewChanged;
            }

            // BindText picks text visibility and the preview's top anchor from the preview's load
            // state; BindLinkPreview then sets bubble width and preview visibility.
            BindText(message);

            BindLinkPreview(message);

        }

        void BindLinkPreview(ChatDialogMessageViewModel message)
        {
            // With no preview, the bubble and the rounded frame wrap their content, so a short
            // message gets a narrow bubble.
            if (message.LinkPreview == null || message.LinkPreview.IsEmpty)
            {
                _linkPreviewView.Visibility = ViewStates.Gone;

                var layoutSet = new ConstraintSet();
                layoutSet.Clone(_rootLayout);
                layoutSet.ConstrainDefaultWidth(_roundedLayout.Id, ConstraintSet.MatchConstraintWrap);
                layoutSet.ConstrainDefaultWidth(_bubbleLayout.Id, ConstraintSet.MatchConstraintWrap);
                layoutSet.ConstrainWidth(_roundedLayout.Id, ConstraintSet.WrapContent);
                layoutSet.ConstrainWidth(_bubbleLayout.Id, ConstraintSet.WrapContent);
                layoutSet.ApplyTo(_rootLayout);
            }
            else
            {
                // With a preview, width 0 with Spread makes both layouts fill the space their
                // constraints allow, so the card gets the full width instead of the width of the
                // text.
                var layoutSet = new ConstraintSet();
                layoutSet.Clone(_rootLayout);
                layoutSet.ConstrainDefaultWidth(_roundedLayout.Id, ConstraintSet.Spread);
                layoutSet.ConstrainDefaultWidth(_bubbleLayout.Id, ConstraintSet.Spread);
                layoutSet.ConstrainWidth(_roundedLayout.Id, 0);
                layoutSet.ConstrainWidth(_bubbleLayout.Id, 0);
                layoutSet.ApplyTo(_rootLayout);

                _linkPreviewView.Visibility = ViewStates.Visible;
                _linkPreviewView.Bind(message.LinkPreview, false);
            }
        }

        void BindText(ChatDialogMessageViewModel message)
        {
            try
            {
                // Reset to 15sp on every bind because a recycled holder may still have the 40sp
                // size set for a single-emoji message.
                _textView.SetTextSize(ComplexUnitType.Sp, 15);

                // The message is only the link and its preview has loaded, so the text is hidden
                // and the preview is pinned to the top of the bubble with no margin.
                if (message.ContainsOnlyLink && message.LinkPreview != null && message.LinkPreview.HasLoadedPreview && !message.LinkPreview.IsEmpty)
                {
                    var layoutSet = new ConstraintSet();
                    layoutSet.Clone(_bubbleLayout);
                    layoutSet.Connect(_linkPreviewView.Id, ConstraintSet.Top, ConstraintSet.ParentId, ConstraintSet.Top, 0);
                    layoutSet.ApplyTo(_bubbleLayout);

                    _textView.Text = string.Empty;
                    _textView.Visibility = ViewStates.Gone;
                }
                else if ((message.ContainsLinkFirstPosition || message.ContainsLinkLastPosition) && message.LinkPreview != null && message.LinkPreview.HasLoadedPreview && !message.LinkPreview.IsEmpty)
                {
                    var layoutSet = new ConstraintSet();
                    layoutSet.Clone(_bubbleLayout);
                    // 8dp converted to pixels; for example, density 2.75 gives round(22.0) = 22 px
                    // between the text and the preview.
                    var margin = (int)Math.Round(ItemView.Context.Resources.DisplayMetrics.Density * 8.0f);
                    layoutSet.Connect(_linkPreviewView.Id, ConstraintSet.Top, _textView.Id, ConstraintSet.Bottom, margin);
                    layoutSet.ApplyTo(_bubbleLayout);

                    var strippedLinkText = message.Text;
                    // The link is escaped so characters such as '.' or '?' match literally, and
                    // only its first occurrence is removed; for example, text 'L hello' with link
                    // 'L' becomes ' hello', which trims to 'hello'.
                    var pattern = Regex.Escape(message.LinkPreview.Link ?? "");
                    var regex = new Regex(pattern);
                    strippedLinkText = regex.Replace(strippedLinkText, string.Empty, 1).ValueOrEmpty().Trim();
                    _chatMessageParser.SetValue(_textView, strippedLinkText);
                    _textView.Visibility = ViewStates.Visible;
                }
                else
                {
                    // Covers plain text and previews not yet loaded: the full text is shown, link
                    // included, with the preview placed 8dp below it.
                    var layoutSet = new ConstraintSet();
                    layoutSet.Clone(_bubbleLayout);
                    var margin = (int)Math.Round(ItemView.Context.Resources.DisplayMetrics.Density * 8.0f);
                    layoutSet.Connect(_linkPreviewView.Id, ConstraintSet.Top, _textView.Id, ConstraintSet.Bottom, margin);
                    layoutSet.ApplyTo(_bubbleLayout);

                    _chatMessageParser.SetValue(_textView, message.Text);
                    _textView.Visibility = ViewStates.Visible;

                    // A message made of a single emoji is shown at 40sp.
                    if (message.Text.ContainsOneEmojiOnly())
                    {
                        _textView.SetTextSize(ComplexUnitType.Sp, 40);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while formatting is logged with the message text, and the raw,
                // unparsed text is shown instead so the bubble still shows the message.
                AppLogger.Instance.TrackException(ex, new Dictionary<string, string> { { "DialogIncomingMessageViewHolder text", message.Text } });
                var layoutSet = new ConstraintSet();
                layoutSet.Clone(_rootLayout);
                var margin = (int)Math.Round(ItemView.Context.Resources.DisplayMetrics.Density * 8.0f);
                layoutSet.Connect(_linkPreviewView.Id, ConstraintSet.Top, _textView.Id, ConstraintSet.Bottom, margin);
                layoutSet.ApplyTo(_rootLayout);
                _textView.Text = message.Text;
                _textView.Visibility = ViewStates.Visible;
            }
        }

        void LinkPreviewChanged(object sender, PropertyChangedEventArgs e)
        {
            // Events are ignored while no preview is bound or the bound preview is empty.
            if (_viewModel?.LinkPreview == null || _viewModel.LinkPreview.IsEmpty)
                return;

            // A change in loading state is passed only to the preview view; the layout is left
            // alone.
            if (e.PropertyName == nameof(_viewModel.LinkPreview.IsLoadingPreview))
            {
                _linkPreviewView.BindIsLoading(_viewModel.LinkPreview.IsLoadingPreview);
            }

            if (e.PropertyName == nameof(_viewModel.LinkPreview.HasLoadedPreview))
            {
                // Once the preview has loaded, the preview and the text are bound again because
                // BindText chooses its branch from HasLoadedPreview; for example, a link-only
                // message switches from showing its text to showing only the card.
                if (_viewModel.LinkPreview.HasLoadedPreview)
                {
                    BindLinkPreview(_viewModel);
                    BindText(_viewModel);
                }
            }
        }
        #endregion
    
        void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A replaced preview object is rebound, and LinkPreviewChanged moves to it.
            if (e.PropertyName == nameof(_viewModel.LinkPreview))
            {
                PropertyChangedSubscription.Move(ref _subscribedLinkPreview, _viewModel.LinkPreview, LinkPreviewChanged);
                BindLinkPreview(_viewModel);
            }
        }

        /// <summary>
        /// After the base recycling step, detaches the handlers that Bind attached.
        /// </summary>
        public override void OnRecycled()
        {
            base.OnRecycled();
            if (_viewModel != null)
            {
                if (_viewModel.LinkPreview != null)
                {
                    _viewModel.LinkPreview.PropertyChanged -= LinkPreviewChanged;
                }
                _viewModel.PropertyChanged -= PropertyChanged;
            }
        }
    }
}
