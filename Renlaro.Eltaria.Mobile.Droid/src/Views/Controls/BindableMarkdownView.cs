using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Webkit;
using Markdig;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    /// <summary>
    /// A web view showing Markdown text (posts, ideas, policies, live descriptions, moderation
    /// alerts), bindable through its Markdown property. The text is turned into HTML and shown in
    /// a page styled with the theme's CSS, right to left for a right-to-left language. Setting
    /// the text, the direction or the background color shows the page again.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.BindableMarkdownView")]
    public class BindableMarkdownView : WebView
    {
        private static readonly MarkdownPipeline Pipeline = new MarkdownPipelineBuilder().UseAdvancedExtensions().Build();

        private string _markdown;
        private bool _isRightToLeftLanguage;
        private string _backgroundColor;

        protected BindableMarkdownView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public BindableMarkdownView(Context context) : base(context)
        {
        }

        public BindableMarkdownView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public BindableMarkdownView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public string Markdown
        {
            get => _markdown;
            set
            {
                _markdown = value;
                Render();
            }
        }

        public bool IsRightToLeftLanguage
        {
            get => _isRightToLeftLanguage;
            set
            {
                if (_isRightToLeftLanguage == value)
                    return;
                _isRightToLeftLanguage = value;
                Render();
            }
        }

        /// <summary>
        /// Hex color of the page and the view behind it; null keeps the theme's post background.
        /// </summary>
        public string BackgroundColor
        {
            get => _backgroundColor;
            set
            {
                _backgroundColor = value;
                if (!string.IsNullOrEmpty(value))
                    SetBackgroundColor(value.ToAndroidColor());
                Render();
            }
        }

        /// <summary>
        /// The page of a Markdown text: its HTML in a body styled by the theme's CSS.
        /// </summary>
        public static string ToHtmlPage(string markdown, bool isRightToLeft, string backgroundColor)
        {
            var body = Markdig.Markdown.ToHtml(markdown ?? string.Empty, Pipeline);
            var direction = isRightToLeft ? "rtl" : "ltr";
            return $"<html dir=\"{direction}\"><head><meta charset=\"utf-8\"/><meta name=\"viewport\" content=\"width=device-width, initial-scale=1\"/>"
                   + $"<style>{ThemeHelper.GetCss(backgroundColor)}</style></head><body>{body}</body></html>";
        }

        private void Render()
        {
            if (_markdown == null)
                return;
            LoadDataWithBaseURL(null, ToHtmlPage(_markdown, _isRightToLeftLanguage, _backgroundColor), "text/html; charset=utf-8", "utf-8", null);
        }
    }
}
