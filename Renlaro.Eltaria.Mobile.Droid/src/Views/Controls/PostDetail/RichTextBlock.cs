/*
 * Hosts a BindableMarkdownView that renders a post block's parsed markdown. Initialize paints the
 * background in the theme colour. InitValues wires a chrome client that can move video to full
 * screen between the main and video layouts, a web view client bound to the parent view model,
 * JavaScript and the reading direction, and then sets the markdown to render.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.PostDetail
{
    public class RichTextBlock : FrameLayout
    {
        private BindableMarkdownView _webview;

        public RichTextBlock(Context context) : base(context)
        {
            var inflater = (LayoutInflater) context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.block_richtext, this, true);
            Initialize();
        }

        public RichTextBlock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var inflater = (LayoutInflater)context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.block_richtext, this, true);
            Initialize();
        }

        private void Initialize()
        {
            Id = GenerateViewId();

            // The wrapping layout and the web view both get the theme background colour, so the
            // view looks uniform before content loads.
            var layout = FindViewById<FrameLayout>(Resource.Id.listview_layout);
            layout.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            _webview = FindViewById<BindableMarkdownView>(Resource.Id.richtext);
            _webview.BackgroundColor = ThemeService.Instance.ViewsBackgroundColor;
        }

        public void InitValues(PostDetailBlockViewModel vm, PostDetailV2ViewModel parent, 
            CoordinatorLayout mainLayout, RelativeLayout videoLayout, VideoEnabledWebChromeClient.IToggledFullscreenCallback callback)
        {
            if (vm == null)
                return;

            // Each InitValues call creates a new chrome client for the given layouts and registers
            // the callback to run on full-screen toggles.
            var client = new VideoEnabledWebChromeClient(mainLayout, videoLayout);
            client.SetOnToggledFullscreen(callback);
            _webview.SetWebChromeClient(client);
            // Link handling goes through a client holding the parent view model.
            _webview.SetWebViewClient(new PostDetailWebViewClient(parent));

            _webview.Settings.JavaScriptEnabled = true;

            // Any null along the post chain falls back to left-to-right.
            _webview.IsRightToLeftLanguage = parent.ThePostMoblock?.Post?.IsRightAlign ?? false;
            // Set after the clients and settings, so the content loads with them in place.
            _webview.Markdown = vm.ParsedMentionString;
        }
    }
}
