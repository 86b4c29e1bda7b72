/*
 * Renders the quoted original message that a chat reply answers, as a ConstraintLayout bound
 * through MvvmCross to a ChatDialogMessageViewModel. When the binding context first gets a data
 * context, the delayed bind inflates the layout and InitLayout styles it and aligns it by message
 * direction. Bind then fills the author row, text, image, GIF or file icon, and link preview. The
 * ViewModel setter applies a data context only while the view is attached to a window, and keeps
 * it in a cache otherwise. A subscription to the link preview's PropertyChanged rebinds once the
 * preview has loaded, and taps open either an in-app post detail or an external browser.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Mention;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat
{
    /// <summary>
    /// Registers the Java-visible class name so Android XML layouts can declare this view by that
    /// name.
    /// </summary>
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.controls.chat.ChatMessageInlaidAnswerView")]
    public class ChatMessageInlaidAnswerView : ConstraintLayout, IMvxBindingContextOwner
    {
        /// <summary>
        /// Holds the view model while the view is detached; OnAttachedToWindow hands it back to the
        /// ViewModel setter.
        /// </summary>
        ChatDialogMessageViewModel _cachedDataContext;
        /// <summary>
        /// Corner radius in pixels, computed when the content is inflated and reused for the inner
        /// reply background in InitLayout.
        /// </summary>
        int _backgroundCorner;
        /// <summary>
        /// Set in OnAttachedToWindow and cleared in OnDetachedFromWindow; the ViewModel setter uses
        /// it to choose between binding now and caching.
        /// </summary>
        bool _isAttachedToWindow = false;

#pragma warning disable IDE0060 // Supprimer le paramètre inutilisé
        /// <summary>
        /// Constructor used by layout inflation; attrs only goes to the base class.
        /// </summary>
        public ChatMessageInlaidAnswerView(Context context, IAttributeSet attrs) : base(context, attrs)
#pragma warning restore IDE0060 // Supprimer le paramètre inutilisé
        {
            // MvxAndroidBindingContext needs the context as an IMvxLayoutInflaterHolder, so any
            // other context throws here.
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a ChatMessageInlaidAnswerView must implement LayoutInflater");
            }
            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);

            // The action runs once the binding context has a data context: on the pass where
            // Content is still null it inflates and styles, and on any later pass it only rebinds.
            this.DelayBind(() =>
            {
                if (Content == null)
                {
                    // Inflates with bindings and attaches the layout to this view; every later
                    // FindViewById goes through Content.
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.chat_message_inlaid_answer_view, this);

                    // Converts 12 dp to pixels, e.g. density 3 gives 36 px.
                    _backgroundCorner = (int)(12 * Context.GetDensity());
                    Content.Background = ThemeHelper.GetRadiusCornerDrawable(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), _backgroundCorner);

                    // InitLayout ends by calling Bind, so this branch needs no separate Bind.
                    InitLayout();
                }
                else
                {
                    Bind();
                }
            });
        }

#pragma warning disable IDE0060 // Supprimer le paramètre inutilisé
        /// <summary>
        /// Constructor for wrapping an existing Java handle; it does no inflation or binding setup.
        /// </summary>
        protected ChatMessageInlaidAnswerView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
#pragma warning restore IDE0060 // Supprimer le paramètre inutilisé
        {
        }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }
        protected View Content { get; set; }

        [MvvmCross.Binding.Attributes.MvxSetToNullAfterBinding]
        public ChatDialogMessageViewModel ViewModel
        {
            // Returns null when there is no data context or it is of another type.
            get => AndroidBindingContext.DataContext as ChatDialogMessageViewModel;
            set
            {
                if (_isAttachedToWindow)
                {
                    // Detaches from the old message's link preview first, so its later changes no
                    // longer rebind this view.
                    if (ViewModel?.OriginalMessage?.LinkPreview != null)
                    {
                        ViewModel.OriginalMessage.LinkPreview.PropertyChanged -= LinkPreviewChanged;
                    }

                    // Assigning the data context lets any pending delayed bind run; Bind then
                    // resubscribes to the new preview.
                    AndroidBindingContext.DataContext = value;

                    if (value != null)
                    {
                        Bind();
                    }
                }
                else
                {
                    // While detached, the value is only remembered, and any current data context
                    // is cleared so nothing updates off-screen.
                    _cachedDataContext = value;
                    if (AndroidBindingContext.DataContext != null)
                    {
                        AndroidBindingContext.DataContext = null;
                    }
                }
            }
        }

        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;
            // The binding context is fixed at construction and cannot be replaced.
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        /// <summary>
        /// On managed disposal, drops all bindings and the cached view model before the base
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ClearAllBindings();
                _cachedDataContext = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;

            // Restores the cached view model only if none was set meanwhile; the setter now sees
            // the attached flag and binds at once.
            if (_cachedDataContext != null && ViewModel == null)
            {
                ViewModel = _cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // Order matters: the model is cached first, and it is cleared while
            // _isAttachedToWindow is still true. That makes the setter take the attached path,
            // which unsubscribes the preview and clears the data context without calling Bind.
            _cachedDataContext = ViewModel;
            ViewModel = null;

            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }

        void InitLayout()
        {
            // Without a view model nothing is styled; this runs only from the inflate pass of the
            // delayed bind.
            if (ViewModel == null)
            {
                return;
            }

            // Makes the whole view tappable so the Click handler below fires.
            Clickable = true;

            // Only Outcoming and Incoming change alignment; any other type keeps the inflated
            // constraints.
            if (ViewModel.Type == ChatDialogMessageType.Outcoming)
            {
                InitForOutcoming();
            }
            else if (ViewModel.Type == ChatDialogMessageType.Incoming)
            {
                InitForIncoming();
            }

            var parentMessageLayout = Content.FindViewById<ConstraintLayout>(Resource.Id.parentMessageLayout);
            if (parentMessageLayout != null)
            {
                parentMessageLayout.Background = ThemeHelper.GetRadiusCornerDrawable(global::Eltaria.Mobile.Theme.ThemeService.Instance.ChatReplyBackgroundColor.ToAndroidColor(), _backgroundCorner);
            }

            var txtAuthorNickname = Content.FindViewById<TextView>(Resource.Id.txtAuthorNickname);
            if (txtAuthorNickname != null)
            {
                ThemeHelper.FormatViewText(txtAuthorNickname, TypefaceStyle.Bold, 12);
                txtAuthorNickname.SetTextColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ChatReplyForegroundColor.ToAndroidColor());
            }

            var replyImage = Content.FindViewById<ImageView>(Resource.Id.ivTopImage);
            if (replyImage != null)
            {
                replyImage.SetColorFilter(global::Eltaria.Mobile.Theme.ThemeService.Instance.ChatReplyForegroundColor.ToAndroidColor());
            }

            var txtContent = Content.FindViewById<TextView>(Resource.Id.txtAuthorMessage);
            if (txtContent != null)
            {
                ThemeHelper.FormatViewText(txtContent, TypefaceStyle.Normal, 15);
                txtContent.SetTextColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ChatIncomingMessageForegroundColor.ToAndroidColor());
            }

            // File widgets start hidden; BindImage or BindText show them again for messages with a
            // file.
            SetDocVisibility(false);

            var linkPreview = Content.FindViewById<ChatLinkPreviewView>(Resource.Id.linkPreviewView);
            if (linkPreview != null)
            {
                // Handlers are added only here, and InitLayout runs only on the pass that inflates
                // Content, so each is subscribed once.
                linkPreview.PreviewClicked += LinkPreviewClicked;
            }

            // A tap anywhere on the view opens the same link as a tap on the preview.
            Click += LinkPreviewClicked;
            Bind();
        }

        public void SetDocVisibility(bool isVisible)
        {
            // Looks the views up from this view rather than from Content; missing views are
            // skipped.
            ImageView docImage = FindViewById<ImageView>(Resource.Id.docImage);
            if (docImage != null)
            {
                docImage.Visibility = isVisible ? ViewStates.Visible : ViewStates.Gone;
            }

            TextView docText = FindViewById<TextView>(Resource.Id.docText);
            if (docText != null)
            {
                docText.Visibility = isVisible ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// Aligns to the start side: the icon goes against the parent's start and the nickname
        /// after the icon. Horizontal bias 0 pushes the inner bubble to the start edge.
        /// </summary>
        public void InitForIncoming()
        {
            int txtContentId = Resource.Id.txtAuthorNickname;
            int ivTopImageId = Resource.Id.ivTopImage;

            var set = new ConstraintSet();
            set.Clone(this);
            set.Connect(ivTopImageId, ConstraintSet.Start, ConstraintSet.ParentId, ConstraintSet.Start);
            set.Connect(txtContentId, ConstraintSet.Start, ivTopImageId, ConstraintSet.End);
            set.SetHorizontalBias(Resource.Id.parentMessageLayout, 0f);

            set.ApplyTo(this);

            var linkPreview = Content.FindViewById<ChatLinkPreviewView>(Resource.Id.linkPreviewView);
            linkPreview?.SetIncomingAnswerColors();
        }

        /// <summary>
        /// Mirror of InitForIncoming: the nickname goes against the parent's end and the icon
        /// before it. Bias 1 pushes the bubble to the end edge.
        /// </summary>
        public void InitForOutcoming()
        {
            int txtContentId = Resource.Id.txtAuthorNickname;
            int ivTopImageId = Resource.Id.ivTopImage;

            var set = new ConstraintSet();
            set.Clone(this);
            set.Connect(txtContentId, ConstraintSet.End, ConstraintSet.ParentId, ConstraintSet.End);
            set.Connect(ivTopImageId, ConstraintSet.End, txtContentId, ConstraintSet.Start);
            set.SetHorizontalBias(Resource.Id.parentMessageLayout, 1f);
            set.ApplyTo(this);

            var linkPreview = Content.FindViewById<ChatLinkPreviewView>(Resource.Id.linkPreviewView);
            linkPreview?.SetOutcomingAnswerColors();
        }

        /// <summary>
        /// Event handler for both the view and the preview; it opens the link only when the preview
        /// exists, isn't empty and has a non-blank link.
        /// </summary>
        async void LinkPreviewClicked(object sender, EventArgs e)
        {
            if (ViewModel != null
                && ViewModel.OriginalMessage.LinkPreview != null
                && !ViewModel.OriginalMessage.LinkPreview.IsEmpty
                && ViewModel.OriginalMessage.LinkPreview.Link.IsNotNullOrWhiteSpace())
            {
                await OpenLink(ViewModel.OriginalMessage.LinkPreview.Link);
            }
        }

        /// <summary>
        /// Any link containing "viewpost" in any letter case, e.g. ".../ViewPost/...", goes to the
        /// in-app post detail; everything else opens in the browser.
        /// </summary>
        async Task OpenLink(string link)
        {
            try
            {
                if (link.ValueOrEmpty().ToLowerInvariant().Contains("viewpost"))
                {
                    await OpenViewPost(link);
                }
                else
                {
                    OpenExternalLink(link);
                }
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception, null);
            }
        }

        void OpenExternalLink(string link)
        {
            // Null or empty links are ignored without feedback.
            if (link.IsNullOrEmpty())
            {
                return;
            }

            try
            {
                // The Uri constructor throws UriFormatException for malformed or relative text;
                // that case shows an error toast and logs the link. Other exceptions reach
                // OpenLink's catch.
                var uri = new Uri(link)?.AbsoluteUri;
                if (uri != null)
                {
                    XService.Instance.WebBrowser.ShowWebPage(uri);
                }
            }
            catch (UriFormatException exception)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, global::Eltaria.Mobile.EmbeddedResources.Ugc.TxtUgcLinkInvalid);
                AppLogger.Instance.TrackException(exception, new System.Collections.Generic.Dictionary<string, string>
                {
                    { "url", link }
                });
            }
        }

        /// <summary>
        /// Resolves the post id from the link, fetches the post, builds the card and bookmark view
        /// models, and shows its detail. It returns quietly if either lookup gives null.
        /// </summary>
        async Task OpenViewPost(string link)
        {
            var viewPostInfos = await ExternalActivationUtils.GetViewPostInfos(link);
            if (viewPostInfos == null)
            {
                return;
            }

            var post = await PostService.Instance.GetByIdAsync(viewPostInfos.PostId, System.Threading.CancellationToken.None, false);
            if (post == null)
            {
                return;
            }

            var postDetailService = PostDetailService.Instance;
            // Builds the card with an empty Guid and HomeViewModel as the source type, and passes
            // no other parameters for the detail navigation.
            var postMoblockViewModel = post.ToPostMoblockViewModel(Guid.Empty, typeof(HomeViewModel));
            var bookmarkPostViewModel = new BookmarkViewModel(post);

            var trackingChannel = TrackingService.Instance.ChannelNavigationTracker;
            var navigationParams = PostDetailNavigation.Create(postMoblockViewModel,
                bookmarkPostViewModel, null, null, trackingChannel);

            // The busy callback is a no-op, so no loading state is shown during navigation.
            await postDetailService.ShowDetail(navigationParams, isBusy => { }, false, System.Threading.CancellationToken.None);
        }

        void Bind()
        {
            if (ViewModel == null)
            {
                return;
            }

            // Removing before adding keeps exactly one subscription, however many times Bind runs
            // for the same message.
            if (ViewModel.OriginalMessage?.LinkPreview != null)
            {
                ViewModel.OriginalMessage.LinkPreview.PropertyChanged -= LinkPreviewChanged;
                ViewModel.OriginalMessage.LinkPreview.PropertyChanged += LinkPreviewChanged;
            }

            var txtReply = Content.FindViewById<TextView>(Resource.Id.txtAuthorNickname);
            var replyImage = Content.FindViewById<ImageView>(Resource.Id.ivTopImage);

            if (replyImage != null && txtReply != null)
            {
                // A message whose text equals the removed-message label hides the author nickname
                // and icon; any other text shows them again.
                if (ViewModel.OriginalMessage?.Text == ChatStrings.TxtChatMessageRemovedLabel)
                {
                    replyImage.Visibility = ViewStates.Gone;
                    txtReply.Visibility = ViewStates.Gone;
                }
                else
                {
                    replyImage.Visibility = ViewStates.Visible;
                    txtReply.Visibility = ViewStates.Visible;
                }
            }

            // Resets the file widgets before the helpers below, because only the file branches
            // turn them back on.
            SetDocVisibility(false);
            BindText();
            BindImage();
            BindLinkPreview();
        }

        /// <summary>
        /// Picks one visual in priority order: GIF, then file icon, then no image, then a bitmap or
        /// URL image.
        /// </summary>
        void BindImage()
        {
            var replyImage = Content.FindViewById<ImageView>(Resource.Id.ivBottomImage);
            if (ViewModel?.OriginalMessage == null || replyImage == null)
            {
                return;
            }

            if (ViewModel.OriginalMessage.GifViewModel != null)
            {
                replyImage.Visibility = ViewStates.Visible;

                // Deferred with Post so the ImageView has been measured and MeasuredWidth can size
                // the GIF. The view model is checked again because it may have changed by then.
                replyImage.Post(() =>
                {
                    if (ViewModel?.OriginalMessage?.GifViewModel == null || replyImage == null)
                    {
                        return;
                    }

                    GlideHelper.WithCurrentFragmentOrDefaultContext(replyImage.Context).Clear(replyImage);
                    var imageUrl = ViewModel.OriginalMessage.GifViewModel.GifUrl;
                    if (imageUrl.IsNotNullOrWhiteSpace())
                    {
                        // The height follows the GIF's own width and height scaled to the measured
                        // width; the load is overridden to that exact size.
                        var newHeight = ImageHelper.GetAspectRatioHeight(replyImage.MeasuredWidth, ViewModel.OriginalMessage.GifViewModel.Width, ViewModel.OriginalMessage.GifViewModel.Height, Context.GetDensity());
                        replyImage.LayoutParameters.Height = newHeight;
                        GlideHelper.WithCurrentFragmentOrDefaultContext(replyImage.Context).Load(imageUrl).Override(replyImage.MeasuredWidth, newHeight).Into(replyImage);
                    }
                });
            }
            else if (ViewModel.OriginalMessage.ContainsFile && ViewModel.OriginalMessage.FileInfos != null)
            {
                replyImage.Visibility = ViewStates.Gone;

                SetDocVisibility(true);

                ImageView docImage = Content.FindViewById<ImageView>(Resource.Id.docImage);
                // Clears any earlier request on the doc icon before loading the resource mapped
                // from the file extension.
                Glide.With(docImage).Clear(docImage);

                int resource = ViewModel.OriginalMessage.FileInfos.Extension.ExtensionToResourceId();
                Glide.With(docImage).Load(resource).Apply(new RequestOptions().CenterCrop()).Into((Android.Widget.ImageView)docImage);
            }
            else if (ViewModel.OriginalMessage.Image == null)
            {
                replyImage.Visibility = ViewStates.Gone;
            }
            else
            {
                replyImage.Visibility = ViewStates.Visible;

                var imageBitmap = ViewModel.OriginalMessage.Image.Image as Bitmap;
                if (imageBitmap != null)
                {
                    // A recycled bitmap is skipped, which leaves whatever image was shown before.
                    if (!imageBitmap.IsRecycled)
                    {
                        replyImage.SetImageBitmap(imageBitmap);
                    }
                }
                else
                {
                    string imageUrl = ViewModel.OriginalMessage.Image.Image as string;
                    if (imageUrl != null)
                    {
                        // Clears the previous Glide request first, so an older load can't land in
                        // this ImageView after the new one. A blank URL leaves the view cleared.
                        GlideHelper.WithCurrentFragmentOrDefaultContext(replyImage.Context).Clear(replyImage);
                        if (imageUrl.IsNotNullOrWhiteSpace())
                        {
                            GlideHelper.WithCurrentFragmentOrDefaultContext(replyImage.Context).Load(imageUrl).Apply(new RequestOptions().CenterCrop()).Into(replyImage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses among four layouts: link only, link with text, file name, or plain text. It
        /// reads HasLoadedPreview, which is why LinkPreviewChanged calls it again after loading.
        /// </summary>
        void BindText()
        {
            var txtMessage = Content.FindViewById<TextView>(Resource.Id.txtAuthorMessage);
            var linkPreviewView = Content.FindViewById<ChatLinkPreviewView>(Resource.Id.linkPreviewView);
            var parentMessageLayout = Content.FindViewById<ConstraintLayout>(Resource.Id.parentMessageLayout);

            if (linkPreviewView == null || txtMessage == null || parentMessageLayout == null || ViewModel?.OriginalMessage == null)
            {
                return;
            }

            var txtParser = new AndroidMentionParserComponent(txtMessage, new MentionParser());
            // Gap of 8 dp between text and preview, e.g. density 2.5 gives 20 px.
            var blankSpace = (int)Math.Round(Context.GetDensity() * 8);
            try
            {
                // Resets the size each bind so an earlier 40 sp emoji size doesn't carry over to a
                // reused view.
                txtMessage.SetTextSize(ComplexUnitType.Sp, 15);

                // A message that is only a link with a loaded, non-empty preview shows the preview
                // pinned to the top and hides the text.
                if (ViewModel.OriginalMessage.ContainsOnlyLink && ViewModel.OriginalMessage.LinkPreview != null && ViewModel.OriginalMessage.LinkPreview.HasLoadedPreview && !ViewModel.OriginalMessage.LinkPreview.IsEmpty)
                {
                    var yTopOnlyLinkConstraint = new ConstraintSet();
                    yTopOnlyLinkConstraint.Clone(parentMessageLayout);
                    yTopOnlyLinkConstraint.Connect(linkPreviewView.Id, ConstraintSet.Top, ConstraintSet.ParentId, ConstraintSet.Top, 0);
                    yTopOnlyLinkConstraint.ApplyTo(parentMessageLayout);

                    txtMessage.Text = string.Empty;
                    txtMessage.Visibility = ViewStates.Gone;
                }
                else if ((ViewModel.OriginalMessage.ContainsLinkFirstPosition || ViewModel.OriginalMessage.ContainsLinkLastPosition)
                    && ViewModel.OriginalMessage.LinkPreview != null
                    && ViewModel.OriginalMessage.LinkPreview.HasLoadedPreview
                    && !ViewModel.OriginalMessage.LinkPreview.IsEmpty)
                {
                    var yTopLinkWithTextConstraint = new ConstraintSet();
                    yTopLinkWithTextConstraint.Clone(parentMessageLayout);
                    yTopLinkWithTextConstraint.Connect(linkPreviewView.Id, ConstraintSet.Top, txtMessage.Id, ConstraintSet.Bottom, blankSpace);
                    yTopLinkWithTextConstraint.ApplyTo(parentMessageLayout);

                    var content = ViewModel.OriginalMessage.Text;
                    var regex = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(ViewModel.OriginalMessage.LinkPreview.Link ?? ""));
                    content = regex.Replace(content, string.Empty, 1).ValueOrEmpty().Trim();
                    txtParser.SetValue(content);
                    txtMessage.Visibility = ViewStates.Visible;
                }
                else if (ViewModel.OriginalMessage.ContainsFile)
                {
                    // File messages show the file name in the doc text with the message-text
                    // style, and hide the normal text.
                    SetDocVisibility(true);

                    var filename = Content.FindViewById<TextView>(Resource.Id.docText);
                    ThemeHelper.FormatViewText(filename, TypefaceStyle.Normal, 15);
                    filename.SetTextColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ChatIncomingMessageForegroundColor.ToAndroidColor());

                    txtParser = new AndroidMentionParserComponent(filename, new MentionParser());
                    txtParser.SetValue(ViewModel.OriginalMessage.FileInfos.Filename);
                    txtMessage.Visibility = ViewStates.Gone;
                }
                else
                {
                    var yTopLinkWithTextConstraint = new ConstraintSet();
                    yTopLinkWithTextConstraint.Clone(parentMessageLayout);
                    yTopLinkWithTextConstraint.Connect(linkPreviewView.Id, ConstraintSet.Top, txtMessage.Id, ConstraintSet.Bottom, blankSpace);
                    yTopLinkWithTextConstraint.ApplyTo(parentMessageLayout);

                    if (ViewModel.OriginalMessage.Text.IsNotNullOrEmpty())
                    {
                        txtParser.SetValue(ViewModel.OriginalMessage.Text);
                        txtMessage.Visibility = ViewStates.Visible;
                        // A message made of a single emoji is shown at 40 sp instead of 15 sp.
                        if (ViewModel.OriginalMessage.Text.ContainsOneEmojiOnly())
                        {
                            txtMessage.SetTextSize(ComplexUnitType.Sp, 40);
                        }
                    }
                    else
                    {
                        txtMessage.Visibility = ViewStates.Gone;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the message state, then falls back to showing the raw text with the preview
                // below it.
                AppLogger.Instance.TrackException(e, new System.Collections.Generic.Dictionary<string, string>
                {
                    { "ChaMessageAnswerView text", ViewModel.OriginalMessage.Text },
                    { "ChatMessageAnswerView ContainsLinkFirstPosition", ViewModel.OriginalMessage.ContainsLinkFirstPosition.ToString() },
                    { "ChatMessageAnswerView ContainsOnlyLink", ViewModel.OriginalMessage.ContainsOnlyLink.ToString() },
                    { "ChatMessageAnswerView LinkPreview", Newtonsoft.Json.JsonConvert.SerializeObject(ViewModel.OriginalMessage.LinkPreview) },
                });

                var set = new ConstraintSet();
                set.Clone(this);
                set.Connect(linkPreviewView.Id, ConstraintSet.Top, txtMessage.Id, ConstraintSet.Bottom, blankSpace);
                set.ApplyTo(this);
                txtParser.SetValue(ViewModel.OriginalMessage.Text);
                txtMessage.Visibility = ViewStates.Visible;
            }
        }

        void BindLinkPreview()
        {
            var linkPreviewView = Content.FindViewById<ChatLinkPreviewView>(Resource.Id.linkPreviewView);
            var parentMessageLayout = Content.FindViewById<ConstraintLayout>(Resource.Id.parentMessageLayout);

            if (linkPreviewView == null || parentMessageLayout == null)
            {
                return;
            }

            // Applies the inner layout's width constraints on every bind, before deciding whether
            // the preview is shown.
            var set = new ConstraintSet();
            set.Clone(this);
            set.ConstrainDefaultWidth(parentMessageLayout.Id, 1);
            set.ConstrainWidth(parentMessageLayout.Id, -2);
            set.ApplyTo(this);

            // Hides the preview when it is missing or empty; `!= false` also counts a null result
            // from the null-conditional chain as empty.
            if (ViewModel?.OriginalMessage?.LinkPreview == null || ViewModel?.OriginalMessage?.LinkPreview.IsEmpty != false)
            {
                linkPreviewView.Visibility = ViewStates.Gone;
                return;
            }

            linkPreviewView.Visibility = ViewStates.Visible;
            // Passes the whole original message to the preview view, with true as the second
            // argument.
            linkPreviewView.Bind(ViewModel.OriginalMessage, true);
        }

        private void LinkPreviewChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Events are ignored while there is no usable preview.
            if (ViewModel?.OriginalMessage?.LinkPreview == null || ViewModel?.OriginalMessage?.LinkPreview.IsEmpty != false)
            {
                return;
            }

            // Forwards only the loading flag to the preview view; the layout isn't rebuilt for it.
            if (e.PropertyName == "IsLoadingPreview")
            {
                var view = Content?.FindViewById<ChatLinkPreviewView>(Resource.Id.linkPreviewView);
                view?.BindIsLoading(ViewModel.OriginalMessage.LinkPreview.IsLoadingPreview);
            }

            if (e.PropertyName == "HasLoadedPreview")
            {
                // Once the preview reports loaded, the preview is rebound first and then the text,
                // whose layout choice depends on HasLoadedPreview.
                if (ViewModel.OriginalMessage.LinkPreview.HasLoadedPreview == true)
                {
                    BindLinkPreview();
                    BindText();
                }
            }
        }

        /// <summary>
        /// Has an empty body, so calling it changes nothing.
        /// </summary>
        public void OnRecycled()
        {
        }
    }
}
