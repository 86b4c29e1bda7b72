/*
 * Shows a quoted passage in a post detail. Each constructor inflates the quote layout into this
 * frame, and Initialize themes it with the light background and foreground colors from
 * ThemeService. InitValues then fills the text view from a block view model.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.PostDetail
{
    public class QuoteBlock : FrameLayout
    {
        private TextView QuoteTextView;
        public QuoteBlock(Context context) : base(context)
        {
            var inflater = (LayoutInflater)context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.post_detail_block_quote, this, true);
            Initialize();
        }
        public QuoteBlock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var inflater = (LayoutInflater)context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.post_detail_block_quote, this, true);
            Initialize();
        }

        private void Initialize()
        {
            Id = GenerateViewId();
            var quoteBlock = FindViewById<FrameLayout>(Resource.Id.postDetailBlockQuoteBlock);
            // The outer frame gets a rounded drawable in the same light color that the text view
            // receives below, so the quote shows as one rounded box; 20 is the corner radius
            // passed to ThemeHelper.
            quoteBlock.Background = ThemeHelper.GetRadiusCornerDrawable(ThemeService.Instance.ViewBackgroundColorLight.ToAndroidColor(), 20);
            this.QuoteTextView = FindViewById<TextView>(Resource.Id.postDetailBlockQuote);

            this.QuoteTextView.SetBackgroundColor(ThemeService.Instance.ViewBackgroundColorLight.ToAndroidColor());
            this.QuoteTextView.SetTextColor(ThemeService.Instance.ViewsForegroundColorLight.ToAndroidColor());
        }

        public void InitValues(PostDetailBlockViewModel vm, PostDetailV2ViewModel parent)
        {
            if (vm != null)
            {
                // The view model string is treated as HTML and turned into styled text, so tags in
                // it render as formatting rather than appearing literally.
                this.QuoteTextView.TextFormatted = vm.ParsedMentionString.FromHtml();
            }
        }
    }
}
