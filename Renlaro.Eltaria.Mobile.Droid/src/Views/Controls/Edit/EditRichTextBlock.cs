/*
 * Lets the user edit a rich-text post block, first as rendered markdown in a BindableMarkdownView
 * and then, on request, as plain text in an EditText. The constructors inflate the layout through
 * an MvvmCross binding context, and Initialize looks up and themes the child views. InitValues
 * stores the block model as the binding DataContext (Block), configures the web view and loads the
 * markdown. ShowEditText swaps the web view for the EditText and starts copying every edit into
 * Block.Text. SetWebviewContent and typing both write Block.Text, so InitValues must have set a
 * non-null Block first.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Controls.BindableWebView;
using Eltaria.Mobile.Core.ViewModels.Edit;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Theme;
using Eltaria.Mobile.Theme;
using Eltaria.Mobile.Core.Controls.MentionBox;
using AndroidWebView= Android.Webkit.WebView;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Edit
{
    public class EditRichTextBlock : FrameLayout
    {
        private BindableMarkdownView _webview;

        public new BindableMarkdownView Webview => _webview;

        private EditText _editText;

        public new EditText EditText => _editText;

        /// <summary>
        /// True once InitValues has shown the markdown and false after ShowEditText; it is only
        /// changed inside this class.
        /// </summary>
        bool _richTextActivated;

        public bool RichTextActivated
        {
            get => _richTextActivated;
            private set => _richTextActivated = value;
        }

        /// <summary>
        /// Created in each constructor; its DataContext is the storage behind Block.
        /// </summary>
        protected IMvxAndroidBindingContext AndroidBindingContext { get; }

        [MvxSetToNullAfterBinding]
        public EltariaPostDetailRichTextBlockSdo Block
        {
            // Returns null when the data context holds any other type, for example when InitValues
            // was given a non-rich-text block.
            get => AndroidBindingContext.DataContext as EltariaPostDetailRichTextBlockSdo;
            set => AndroidBindingContext.DataContext = value;
        }

        public EditRichTextBlock(Context context) : base(context)
        {
            // The context is cast to IMvxLayoutInflaterHolder and yields null when it does not
            // implement it.
            AndroidBindingContext =
                new MvxAndroidBindingContext(context, context as MvvmCross.Platforms.Android.Binding.Views.IMvxLayoutInflaterHolder, null);

            // Inflation must come before Initialize, because Initialize looks up the inflated
            // child views by id.
            AndroidBindingContext.BindingInflate(Resource.Layout.block_rich_text, this);

            Initialize();
        }

        public EditRichTextBlock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            AndroidBindingContext =
                new MvxAndroidBindingContext(context, context as MvvmCross.Platforms.Android.Binding.Views.IMvxLayoutInflaterHolder, null);

            AndroidBindingContext.BindingInflate(Resource.Layout.block_rich_text, this);

            Initialize();
        }

        void Initialize()
        {
            // A generated id keeps several block views in the same parent from sharing an id.
            Id = GenerateViewId();

            ThemeHelper.FormatViewLayoutBackground(this);

            ThemeHelper.FormatViewText(this.FindViewById<TextView>(Resource.Id.edit_rich_text_title), TypefaceStyle.Normal, 13);
            _webview = this.FindViewById<BindableMarkdownView>(Resource.Id.edit_rich_text_html);
            _webview.BackgroundColor = ThemeService.Instance.ViewsBackgroundColor;
            _editText = this.FindViewById<EditText>(Resource.Id.edit_rich_text_input);
            ThemeHelper.FormatViewEdit(_editText);
            _editText.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
        }

        /// <summary>
        /// Replaces Block.Text with the whole EditText content after each change; it is attached
        /// only by ShowEditText.
        /// </summary>
        private void _editText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            Block.Text = _editText.Text;
        }

        /// <summary>
        /// A null block leaves the view and RichTextActivated unchanged.
        /// </summary>
        public void InitValues(PostDetailBlockViewModel block,EditDetailViewModel parent)
        {
            if (block != null)
            {
                Block = block.Block as EltariaPostDetailRichTextBlockSdo;

                var title = FindViewById<TextView>(Resource.Id.edit_rich_text_title);
                title.Text = block.BlockTitle;

                var chromeClient = new WebChromeClient();
                _webview.SetWebChromeClient(chromeClient);

                // etre sure que le click sur le lien va bien dans le webview
                _webview.SetWebViewClient(new AdminPostDetailWebViewClient(parent));

                _webview.Settings.JavaScriptEnabled = true;

                // Right-to-left rendering follows the parent post's alignment flag, not the block.
                _webview.IsRightToLeftLanguage = parent.Post.IsRightAlign;

                // Shows the mention-parsed string rather than the block's raw text.
                _webview.Markdown = block.ParsedMentionString;

                RichTextActivated = true;
            }
        }

        /// <summary>
        /// Keeps the rendered view and the model text in step, so the text is written in both
        /// places.
        /// </summary>
        public void SetWebviewContent(string data)
        {
            _webview.Markdown = data;
            Block.Text = data;
        }

        public void ShowEditText()
        {
            // Nothing in this class switches back, so the web view stays hidden after this call.
            RichTextActivated = false;

            _webview.Visibility = ViewStates.Gone;

            _editText.Visibility = ViewStates.Visible;

            // Starts the editor from the HTML-decoded form of the current markdown, so entities
            // appear as the characters they encode.
            _editText.Text = global::Eltaria.Mobile.Common.Utilities.TextUtils.DecodeHtml(_webview.Markdown);

            // Removing the handler before adding it keeps exactly one subscription when
            // ShowEditText is called more than once.
            _editText.AfterTextChanged -= _editText_AfterTextChanged;
            _editText.AfterTextChanged += _editText_AfterTextChanged;

            // Runs after the text is set, so DoMentionAdded receives the decoded content.
            _editText.DoMentionAdded(new CommentModifiedEventArgs{NewFormattedComment = _editText.Text});
        }

    }
}
