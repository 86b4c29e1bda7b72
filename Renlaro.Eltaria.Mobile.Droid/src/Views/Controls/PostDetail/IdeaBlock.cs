/*
 * Shows an idea block of a post detail. Each constructor inflates the block layout into this
 * frame, and Initialize looks up the markdown web view. InitValues later fills that view from a
 * block view model and its parent post view model, so it has to run after construction.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.WebViewClients;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.PostDetail
{
    public class IdeaBlock : FrameLayout
    {
        private BindableMarkdownView _webview;

        public IdeaBlock(Context context) : base(context)
        {
            var inflater = (LayoutInflater)context?.GetSystemService(Context.LayoutInflaterService);
            // Passing attachToRoot as true adds the inflated layout as a child of this frame,
            // which is why Initialize can find the web view on this.
            inflater?.Inflate(Resource.Layout.post_detail_block_idea, this, true);
            Initialize();
        }
        public IdeaBlock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var inflater = (LayoutInflater)context?.GetSystemService(Context.LayoutInflaterService);
            inflater?.Inflate(Resource.Layout.post_detail_block_idea, this, true);
            Initialize();
        }


        private void Initialize()
        {
            Id = GenerateViewId();
            this._webview = FindViewById<BindableMarkdownView>(Resource.Id.postWebview);
        }

        public void InitValues(PostDetailBlockViewModel vm, PostDetailV2ViewModel parent)
        {
            if (vm != null)
            {
                this._webview.SetWebViewClient(new PostDetailWebViewClient(parent));
                // When the parent has no post block, the text falls back to left-to-right.
                this._webview.IsRightToLeftLanguage = parent.ThePostMoblock?.Post.IsRightAlign ?? false;
                this._webview.Markdown = vm.ParsedMentionString;
            }
        }
    }
}
