/*
 * Renders the quoted original message inside an outgoing chat reply bubble, as an Android
 * ConstraintLayout bound through MvvmCross. The constructor defers all work to a DelayBind
 * callback. Its first run inflates the layout, applies theme colors and hooks click handlers in
 * InitLayout; later runs only call Bind. The ViewModel setter applies a data context only while
 * the view is attached to the window, and otherwise parks it in a cache that attach and detach
 * move in and out. Bind fans out into text, image and link preview binding, and a PropertyChanged
 * subscription rebinds the preview and text once the preview finishes loading. Tapping the reply
 * opens its link either as an in-app post or in a web browser.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Transitions;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Mention;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Newtonsoft.Json;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat
{
    /// <summary>
    /// The Register attribute gives the class a fixed Java-side name, which is the name that layout
    /// XML and the Android runtime use to find it.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.chat.ChatOutcomingMessageInlaidAnswerView")]
    public class ChatOutcomingMessageInlaidAnswerView : ConstraintLayout, IMvxBindingContextOwner, View.IOnClickListener
    {
        /// <summary>
        /// Holds a view model while the view is detached, either one set during that time or the
        /// one captured in OnDetachedFromWindow, so that OnAttachedToWindow can apply it again.
        /// </summary>
        private object _cachedDataContext;
        /// <summary>
        /// The ViewModel setter reads this flag to decide between binding now and caching for
        /// later.
        /// </summary>
        private bool _isAttachedToWindow;
        /// <summary>
        /// The link preview object that currently has LinkPreviewChanged attached. It is passed by
        /// ref so that PropertyChangedSubscription.Move can replace it in place.
        /// </summary>
        private System.ComponentModel.INotifyPropertyChanged _subscribedLinkPreview;

        /// <summary>
        /// This is the constructor used for layout inflation. The context must be an
        /// IMvxLayoutInflaterHolder because the binding context is built from it.
        /// </summary>
        public ChatOutcomingMessageInlaidAnswerView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            if (!(context is IMvxLayoutInflaterHolder))
            {
                throw new Exception("The owning Context for a ChatOutcomingMessageInlaidAnswerView must implement LayoutInflater");
            }

            AndroidBindingContext = new MvxAndroidBindingContext(context, (IMvxLayoutInflaterHolder)context);

            // The callback inflates Content only when Content is still null. Once Content exists,
            // it only calls Bind again.
            this.DelayBind(() =>
            {
                if (ViewModel != null)
                {
                    ViewModel.ToString();
                }

                if (Content == null)
                {
                    // BindingInflate inflates the layout with this view as its root and evaluates
                    // any MvvmCross bindings in it against the current data context.
                    Content = AndroidBindingContext.BindingInflate(Resource.Layout.ChatOutcomingMessageInlaidAnswerView, this);

                    Content.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

                    // InitLayout ends by calling Bind, so the first run both styles and binds the
                    // view.
                    this.InitLayout();
                }
                else
                {
                    this.Bind();
                }
            });
        }

        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java instance. It does not assign
        /// AndroidBindingContext.
        /// </summary>
        protected ChatOutcomingMessageInlaidAnswerView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Assigned once in the constructor. It supplies both the data context and the
        /// BindingInflate call.
        /// </summary>
        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        /// <summary>
        /// The inflated layout root. It is null until the first DelayBind run, and every
        /// FindViewById in the binding methods goes through it.
        /// </summary>
        protected View Content { get; set; }

        /// <summary>
        /// MvvmCross resets properties with this attribute to null when their bindings are cleared.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public object ViewModel
        {
            get => AndroidBindingContext.DataContext;
            // Suppose a list sets a view model while the view is off screen. The value goes to
            // _cachedDataContext and the data context is cleared. OnAttachedToWindow later passes
            // the value back through this setter, which then takes the attached branch and binds.
            set
            {
                if (_isAttachedToWindow)
                {
                    AndroidBindingContext.DataContext = value;
                    if (value != null)
                    {
                        // Bind casts to ChatDialogMessageViewModel and dereferences the result, so
                        // any non-null value set while attached must be of that type.
                        this.Bind();
                    }
                }
                else
                {
                    _cachedDataContext = value;
                    // This keeps the binding context empty for as long as the view is detached.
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
            // Callers can only read the binding context; any attempt to assign it throws.
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        /// <summary>
        /// Bindings and the cached view model are released only on managed disposal (disposing
        /// true).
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

        /// <summary>
        /// The flag is set before the cached value is restored because the setter checks it. A view
        /// model that is already present is not overwritten by the cache.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _isAttachedToWindow = true;
            if (_cachedDataContext != null && ViewModel == null)
            {
                ViewModel = _cachedDataContext;
            }
        }

        /// <summary>
        /// The order matters here. The view model is cached and set to null while
        /// _isAttachedToWindow is still true, so the setter assigns null to the data context and
        /// skips Bind. Only after that is the flag cleared.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            _cachedDataContext = ViewModel;
            ViewModel = null;
            base.OnDetachedFromWindow();
            _isAttachedToWindow = false;
        }

        /// <summary>
        /// This runs only on the first DelayBind callback, so the styling and event subscriptions
        /// are applied once per view instance.
        /// </summary>
        private void InitLayout()
        {
            Clickable = true;

            var bgContainer = Content.FindViewById<ConstraintLayout>(Resource.Id.OutcomingReplyContainer);
            bgContainer.SetBackgroundColor(ThemeService.Instance.ChatIncomingMessageBackgroundColor.ToAndroidColor());

            var replyAuthor = Content.FindViewById<TextView>(Resource.Id.OutcomingReplyAuthorLabel);
            replyAuthor.FormatViewText(TypefaceStyle.Italic, 12f);
            replyAuthor.SetTextColor(ThemeService.Instance.ChatReplyForegroundColor.ToAndroidColor());

            var image = Content.FindViewById<ImageView>(Resource.Id.OutcomingReplyImage);
            image.SetColorFilter(ThemeService.Instance.ChatReplyForegroundColor.ToAndroidColor());

            var message = Content.FindViewById<TextView>(Resource.Id.ChatMessageTextView);
            message.FormatViewText(TypefaceStyle.Normal, 15f);
            message.SetTextColor(ThemeService.Instance.ChatIncomingMessageForegroundColor.ToAndroidColor());

            // The file container starts hidden; BindImage and BindText show it only for messages
            // that contain a file.
            var root = Content.FindViewById<LinearLayout>(Resource.Id.ChatMessageFileContainer);
            root.Visibility = ViewStates.Gone;

            var linkPreview = Content.FindViewById<ChatLinkPreviewView>(Resource.Id.OutcomingReplyLinkPreview);
            linkPreview.SetOutcomingAnswerColors();

            // Both the preview's own click event and a click anywhere on this view lead to
            // LinkPreviewClicked, so tapping the reply opens the original message's link.
            linkPreview.PreviewClicked += this.LinkPreviewClicked;
            this.Click += this.LinkPreviewClicked;

            Bind();
        }

        /// <summary>
        /// Forwards only clicks whose view id is the link preview; clicks from any other view are
        /// ignored.
        /// </summary>
        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.OutcomingReplyLinkPreview)
            {
                this.LinkPreviewClicked(this, new EventArgs());
            }
        }

        /// <summary>
        /// As an async void event handler, this opens a link only when the view model is a
        /// ChatDialogMessageViewModel whose original message has a non-empty preview with a
        /// non-blank Link.
        /// </summary>
        private async void LinkPreviewClicked(object sender, System.EventArgs e)
        {
            if (ViewModel is ChatDialogMessageViewModel viewModel && viewModel.OriginalMessage.LinkPreview is { IsEmpty: false } && viewModel.OriginalMessage.LinkPreview.Link.IsNotNullOrWhiteSpace())
            {
                await OpenLink(viewModel.OriginalMessage.LinkPreview.Link);
            }
        }
        
        /// <summary>
        /// Links containing "viewpost" in any letter case open the post inside the app; all other
        /// links go to the browser. Every exception is logged here, so none escapes to the async
        /// void click handler.
        /// </summary>
        private async Task OpenLink(string link)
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
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        private void OpenExternalLink(string link)
        {
            var hasProtocol = link.ValueOrEmpty().Contains("://");
            if (!hasProtocol)
            {
                link = $"http://{link}";
            }

            var url = new Uri(link);
            var encodedAbsoluteUrl = url.AbsoluteUri;

            XService.Instance.WebBrowser.ShowWebPage(encodedAbsoluteUrl);
        }

        /// <summary>
        /// Returns silently when the link yields no post info or the post lookup returns null.
        /// Otherwise it opens the post detail screen with a post view model and a bookmark view
        /// model, an empty busy callback and no cancellation.
        /// </summary>
        private async Task OpenViewPost(string link)
        {
            var viewPostInfo = await ExternalActivationUtils.GetViewPostInfos(link);
            if (viewPostInfo == null)
            {
                return;
            }

            var post = await PostService.Instance.GetByIdAsync(viewPostInfo.PostId, System.Threading.CancellationToken.None);
            if (post == null)
            {
                return;
            }

            await PostDetailService.Instance.ShowDetail(
                PostDetailNavigation.Create(
                    new global::Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels.PostMoblockViewModel(post, EltariaApp.Instance.ChannelNavigationTracker, typeof(global::Eltaria.Mobile.Core.ViewModels.Home.HomeViewModel)),
                    new BookmarkViewModel(post),
                    channelId: EltariaApp.Instance.ChannelNavigationTracker),
                isBusy => { }, false, System.Threading.CancellationToken.None);
        }

        /// <summary>
        /// Bind assumes ViewModel is a ChatDialogMessageViewModel. Each call removes the
        /// PropertyChanged handler from the previously bound preview before adding it to the current one.
        /// </summary>
        private void Bind()
        {
            // Any view model that is not a ChatDialogMessageViewModel makes this null, and the
            // dereference on the next line then throws.
            var viewModel = ViewModel as ChatDialogMessageViewModel;

            // The subscription is moved before any rebinding, so a reused view stops reacting to
            // the previous message's preview.
            PropertyChangedSubscription.Move(ref _subscribedLinkPreview, viewModel.OriginalMessage.LinkPreview, this.LinkPreviewChanged);

            // The file container is hidden on every bind so a reused view does not keep the
            // previous message's file row. BindImage and BindText show it again when needed.
            Content.FindViewById<LinearLayout>(Resource.Id.ChatMessageFileContainer).Visibility = ViewStates.Gone;

            var replyAuthor = Content.FindViewById<TextView>(Resource.Id.OutcomingReplyAuthorLabel);
            var image = Content.FindViewById<ImageView>(Resource.Id.OutcomingReplyImage);

            // A removed original message is detected by comparing its text with the localized
            // removed-message label; in that case the author label and icon are hidden.
            if (viewModel.OriginalMessage.Text == ChatStrings.TxtChatMessageRemovedLabel)
            {
                image.Visibility = ViewStates.Gone;
                replyAuthor.Visibility = ViewStates.Gone;
            }
            else
            {
                image.Visibility = ViewStates.Visible;
                replyAuthor.Visibility = ViewStates.Visible;
            }

            BindText(viewModel);
            BindImage(viewModel);
            BindLinkPreview(viewModel);
        }

        /// <summary>
        /// The cases are chosen in priority order: a GIF, then a file, then no image, then a bitmap
        /// or URL image.
        /// </summary>
        private void BindImage(ChatDialogMessageViewModel viewModel)
        {
            var replyImage = Content.FindViewById<ImageView>(Resource.Id.OutcomingReplyContentImage);

            if (viewModel.OriginalMessage.GifViewModel != null)
            {
                replyImage.Visibility = ViewStates.Visible;
                // Post defers the work until after layout, so MeasuredWidth is known. The height
                // comes from that width, the GIF's own width and height, and the screen density,
                // and the load is sized to match.
                replyImage.Post(() =>
                {
                    // Clearing first cancels any earlier Glide request on this view, so an older
                    // load cannot land after the new one.
                    replyImage.Context.WithCurrentFragmentOrDefaultContext().Clear(replyImage);
                    var gifUrl = viewModel.OriginalMessage.GifViewModel.GifUrl;
                    if (gifUrl.IsNotNullOrWhiteSpace())
                    {
                        var viewHeight = ImageHelper.GetAspectRatioHeight(replyImage.MeasuredWidth, viewModel.OriginalMessage.GifViewModel.Width, viewModel.OriginalMessage.GifViewModel.Height, replyImage.Context.Resources.DisplayMetrics.Density);

                        replyImage.LayoutParameters.Height = viewHeight;
                        replyImage.Context.WithCurrentFragmentOrDefaultContext().Load(gifUrl)
                            .Override(replyImage.MeasuredWidth, viewHeight)
                            .Into(replyImage);
                    }
                });
            }
            else if (viewModel.OriginalMessage.ContainsFile && viewModel.OriginalMessage.FileInfos != null)
            {
                var root = Content.FindViewById<LinearLayout>(Resource.Id.ChatMessageFileContainer);
                root.Visibility = ViewStates.Visible;

                var imageDocumentView = Content.FindViewById<ImageView>(Resource.Id.ChatMessageFileImageDocument);

                // Clears the previous icon before a new one is loaded into the reused view.
                Glide.With(imageDocumentView).Clear(imageDocumentView);
                // The extension must match exactly, including case. For example, ".JPG" or ".docx"
                // falls through to the default generic file icon.
                switch (viewModel.OriginalMessage.FileInfos.Extension)
                {
                    case ".txt":
                        Glide.With(imageDocumentView)
                            .Load(Resource.Mipmap.txtImage)
                            .Apply(new RequestOptions().CenterCrop())
                            .Into(imageDocumentView);
                        break;

                    case ".doc":
                        Glide.With(imageDocumentView)
                            .Load(Resource.Mipmap.docImage)
                            .Apply(new RequestOptions().CenterCrop())
                            .Into(imageDocumentView);
                        break;

                    case ".file":
                        Glide.With(imageDocumentView)
                            .Load(Resource.Mipmap.fileImage)
                            .Apply(new RequestOptions().CenterCrop())
                            .Into(imageDocumentView);
                        break;

                    case ".html":
                        Glide.With(imageDocumentView)
                            .Load(Resource.Mipmap.htmlImage)
                            .Apply(new RequestOptions().CenterCrop())
                            .Into(imageDocumentView);
                        break;

                    case ".jpg":
                        Glide.With(imageDocumentView)
                            .Load(Resource.Mipmap.jpgImage)
                            .Apply(new RequestOptions().CenterCrop())
                            .Into(imageDocumentView);
                        break;

                    case ".pdf":
                        Glide.With(imageDocumentView)
                            .Load(Resource.Mipmap.pdfImage)
                            .Apply(new RequestOptions().CenterCrop())
                            .Into(imageDocumentView);
                        break;

                    case ".png":
                        Glide.With(imageDocumentView)
                            .Load(Resource.Mipmap.pngImage)
                            .Apply(new RequestOptions().CenterCrop())
                            .Into(imageDocumentView);
                        break;

                    case ".ppt":
                        Glide.With(imageDocumentView)
                            .Load(Resource.Mipmap.pptImage)
                            .Apply(new RequestOptions().CenterCrop())
                            .Into(imageDocumentView);
                        break;

                    case ".xls":
                        Glide.With(imageDocumentView)
                            .Load(Resource.Mipmap.xlsImage)
                            .Apply(new RequestOptions().CenterCrop())
                            .Into(imageDocumentView);
                        break;

                    case ".zip":
                        Glide.With(imageDocumentView)
                            .Load(Resource.Mipmap.zipImage)
                            .Apply(new RequestOptions().CenterCrop())
                            .Into(imageDocumentView);
                        break;

                    default:
                        Glide.With(imageDocumentView)
                            .Load(Resource.Mipmap.fileImage)
                            .Apply(new RequestOptions().CenterCrop())
                            .Into(imageDocumentView);
                        break;
                }
            }
            else if (viewModel.OriginalMessage.Image == null)
            {
                replyImage.Visibility = ViewStates.Gone;
            }
            else
            {
                replyImage.Visibility = ViewStates.Visible;

                // The image is either a Bitmap or a URL string. A recycled bitmap is skipped
                // because Android cannot draw it, and any other type sets nothing.
                if (viewModel.OriginalMessage.Image.Image is Bitmap bitmap)
                {
                    if (!bitmap.IsRecycled)
                    {
                        replyImage.SetImageBitmap(bitmap);
                    }
                }
                else if (viewModel.OriginalMessage.Image.Image is string url)
                {
                    replyImage.Context.WithCurrentFragmentOrDefaultContext().Clear(replyImage);
                    if (url.IsNotNullOrWhiteSpace())
                    {
                        replyImage.Context.WithCurrentFragmentOrDefaultContext().Load(url)
                            .Apply(new RequestOptions().CenterCrop())
                            .Into(replyImage);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses one of three layouts: the link preview alone, text with the link removed above
        /// the preview, or the full text above the preview.
        /// </summary>
        private void BindText(ChatDialogMessageViewModel message)
        {
            var text = Content.FindViewById<TextView>(Resource.Id.ChatMessageTextView);
            var linkPreview = Content.FindViewById<ChatLinkPreviewView>(Resource.Id.OutcomingReplyLinkPreview);
            var textContainer = Content.FindViewById<ConstraintLayout>(Resource.Id.OutcomingReplyContainer);

            // The mention parser component writes text into the TextView with mentions parsed.
            var mentionParserComponent = new AndroidMentionParserComponent(text, new MentionParser());

            try
            {
                // The size is reset to 15dip on every bind because the emoji-only case below
                // raises it to 40.
                text.SetTextSize(ComplexUnitType.Dip, 15);
                // The message is only a link and its preview has loaded, so the preview is pinned
                // to the top of the container and the text is hidden.
                if (message.OriginalMessage.ContainsOnlyLink && message.OriginalMessage.LinkPreview != null && message.OriginalMessage.LinkPreview.HasLoadedPreview && !message.OriginalMessage.LinkPreview.IsEmpty)
                {
                    var set = new ConstraintSet();
                    set.Clone(textContainer);
                    set.Connect(linkPreview.Id, ConstraintSet.Top, ConstraintLayout.LayoutParams.ParentId, ConstraintSet.Top, 0);
                    set.ApplyTo(textContainer);

                    text.Text = string.Empty;
                    text.Visibility = ViewStates.Gone;
                }
                else
                {
                    // The link sits at the start or end of the text and its preview has loaded.
                    // The preview goes below the text and the link is removed from the text.
                    if (message.OriginalMessage.ContainsLinkFirstPosition || message.OriginalMessage.ContainsLinkLastPosition)
                    {
                        if (message.OriginalMessage.LinkPreview != null && message.OriginalMessage.LinkPreview.HasLoadedPreview && !message.OriginalMessage.LinkPreview.IsEmpty)
                        {
                            var set = new ConstraintSet();
                            set.Clone(textContainer);
                            var marginInDps = 8;
                            // For example, a density of 2.75 gives 8 × 2.75 = 22 pixels.
                            var marginInPixels = (int)Math.Round(marginInDps * Context.Resources.DisplayMetrics.Density);

                            set.Connect(linkPreview.Id, ConstraintSet.Top, text.Id, ConstraintSet.Bottom, marginInPixels);
                            set.ApplyTo(textContainer);

                            var replacedText = message.OriginalMessage.Text;
                            replacedText = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(message.OriginalMessage.LinkPreview.Link ?? "")).Replace(replacedText, string.Empty, 1).ValueOrEmpty().Trim();

                            mentionParserComponent.SetValue(replacedText);
                            text.Visibility = ViewStates.Visible;

                            // Returning here skips the file name and emoji sizing steps below.
                            return;
                        }
                    }

                    // The fallback layout places the preview 8dp below the text and shows the full
                    // text.
                    var linkPreviewSet = new ConstraintSet();
                    linkPreviewSet.Clone(textContainer);
                    var margin = (int)Math.Round(8 * Context.Resources.DisplayMetrics.Density);
                    linkPreviewSet.Connect(linkPreview.Id, ConstraintSet.Top, text.Id, ConstraintSet.Bottom, margin);
                    linkPreviewSet.ApplyTo(textContainer);

                    mentionParserComponent.SetValue(message.OriginalMessage.Text);

                    // The file name is written through a second parser component bound to the file
                    // name label.
                    if (message.OriginalMessage.ContainsFile)
                    {
                        var root = Content.FindViewById<LinearLayout>(Resource.Id.ChatMessageFileContainer);
                        root.Visibility = ViewStates.Visible;

                        var containsValue = Content.FindViewById<TextView>(Resource.Id.ChaMessageFileFilename);
                        containsValue.FormatViewText(TypefaceStyle.Normal, 15f);
                        containsValue.SetTextColor(ThemeService.Instance.ChatIncomingMessageForegroundColor.ToAndroidColor());
                        mentionParserComponent = new AndroidMentionParserComponent(containsValue, new MentionParser());
                        mentionParserComponent.SetValue(message.OriginalMessage.FileInfos.Filename);
                    }

                    text.Visibility = ViewStates.Visible;
                    // A message consisting of a single emoji is shown at 40dip.
                    if (message.OriginalMessage.Text.ContainsOneEmojiOnly())
                    {
                        text.SetTextSize(ComplexUnitType.Dip, 40);
                    }
                }
            }
            catch (Exception e)
            {
                // On any exception, this logs the text, the link flags and the serialized preview,
                // then falls back to placing the preview below the text with an 8dp margin, using
                // a constraint set cloned from this view.
                AppLogger.Instance.TrackException(e, new System.Collections.Generic.Dictionary<string, string>()
                {
                    {"ChatOutcomingMessageAnswerView text", message.OriginalMessage.Text},
                    {"ChatOutcomingMessageAnswerView ContainsLinkFirstPosition", message.OriginalMessage.ContainsLinkFirstPosition.ToString()},
                    {"ChatOutcomingMessageAnswerView ContainsOnlyLink", message.OriginalMessage.ContainsOnlyLink.ToString()},
                    {"ChatOutcomingMessageAnswerView LinkPreview", JsonConvert.SerializeObject(message.OriginalMessage.LinkPreview)}
                });

                var set = new ConstraintSet();
                set.Clone(this);

                var marginInDps = 8;
                var marginInPixels = (int)Math.Round(marginInDps * Context.Resources.DisplayMetrics.Density);

                set.Connect(linkPreview.Id, ConstraintSet.Top, text.Id, ConstraintSet.Bottom, marginInPixels);
                set.ApplyTo(this);

                mentionParserComponent.SetValue(message.OriginalMessage.Text);

                text.Visibility = ViewStates.Visible;
            }
        }
        
        /// <summary>
        /// Resets the reply and text containers to wrap-content width on every bind. It hides the
        /// preview when it is null or empty; otherwise it shows the preview and binds it in
        /// original-message mode.
        /// </summary>
        private void BindLinkPreview(ChatDialogMessageViewModel message)
        {
            var linkPreview = this.Content.FindViewById<ChatLinkPreviewView>(Resource.Id.OutcomingReplyLinkPreview);
            var textContainer = Content.FindViewById<ConstraintLayout>(Resource.Id.OutcomingReplyContainer);
            var replyContainer = Content.FindViewById<RoundedFrameLayout>(Resource.Id.OutcomingReply);

            var set = new ConstraintSet();
            set.Clone(this);
            set.ConstrainDefaultWidth(replyContainer.Id, ConstraintSet.MatchConstraintWrap);
            set.ConstrainDefaultWidth(textContainer.Id, ConstraintSet.MatchConstraintWrap);
            set.ConstrainWidth(replyContainer.Id, ConstraintSet.WrapContent);
            set.ConstrainWidth(textContainer.Id, ConstraintSet.WrapContent);
            set.ApplyTo(this);

            if (message.OriginalMessage.LinkPreview == null || message.OriginalMessage.LinkPreview.IsEmpty)
            {
                linkPreview.Visibility = ViewStates.Gone;
                return;
            }

            linkPreview.Visibility = ViewStates.Visible;
            linkPreview.Bind(message.OriginalMessage, isInOriginalMessage: true);
        }

        /// <summary>
        /// Ignores changes when there is no preview or the preview is empty. The loading flag only
        /// toggles the preview's loading state. HasLoadedPreview turning true rebinds both preview
        /// and text, because BindText's choice of layout depends on that flag.
        /// </summary>
        private void LinkPreviewChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var viewModel = ViewModel as ChatDialogMessageViewModel;
            var linkPreview = Content.FindViewById<ChatLinkPreviewView>(Resource.Id.OutcomingReplyLinkPreview);

            if (viewModel?.OriginalMessage.LinkPreview == null || viewModel.OriginalMessage.LinkPreview.IsEmpty)
            {
                return;
            }

            // nameof yields only the last identifier, "IsLoadingPreview", which is what
            // PropertyName holds.
            if (e.PropertyName == nameof(viewModel.OriginalMessage.LinkPreview.IsLoadingPreview))
            {
                linkPreview.BindIsLoading(viewModel.OriginalMessage.LinkPreview.IsLoadingPreview);
            }

            if (e.PropertyName == nameof(viewModel.OriginalMessage.LinkPreview.HasLoadedPreview) && viewModel.OriginalMessage.LinkPreview.HasLoadedPreview)
            {
                BindLinkPreview(viewModel);
                BindText(viewModel);
            }
        }

        /// <summary>
        /// Does no work; the preview subscription is replaced only on the next Bind.
        /// </summary>
        public void OnRecycled()
        {
        }
    }
}
