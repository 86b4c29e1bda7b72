/*
 * Carousel page for media items. It wraps its template in the shared item frame, just as the plain
 * carousel item does. For the media video layout it also wires a fullscreen-capable web view whose
 * chrome client calls ToggledFullscreen, which forces landscape or portrait. For pages whose
 * template equals RotatableItemTemplateId, becoming visible or resuming while visible allows
 * sensor rotation. Becoming hidden or pausing while visible locks portrait.
 */
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Carousel;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Medias.VideoPlayer;
using Eltaria.Mobile.Core.ViewModels.Medias;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Carousel
{
    [Register("renlaro.eltaria.mobile.droid.views.fragments.carousel.MvxCarouselMediaItemFragment")]
    public class MvxCarouselMediaItemFragment : MvxFragment<MvxCarouselMediaItemViewModel>, VideoEnabledWebChromeClient.IToggledFullscreenCallback
    {
        /// <summary>
        /// Compared with ItemTemplateId to decide which pages unlock rotation.
        /// </summary>
        private const int RotatableItemTemplateId = 2131427599;

        /// <summary>
        /// Backing field for the overridden UserVisibleHint. The getter returns only this field.
        /// </summary>
        private bool _userVisibleHint;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            View frameView = this.BindingInflate(Resource.Layout.mvx_fragment_item_frame, null);
            FrameLayout frameLayout = frameView.FindViewById<FrameLayout>(Resource.Id.ContentFrame);

            View view = this.BindingInflate(ItemTemplateId, container, false);
            frameLayout.AddView(view);

            // The web view is configured only for the video item layout. Other templates get just
            // the frame.
            if (ItemTemplateId == Resource.Layout.item_carousel_eltariamediavideo)
            {
                InitWebView(frameView);
            }

            return frameView;
        }

        public override bool UserVisibleHint
        {
            get => _userVisibleHint;
            set
            {
                _userVisibleHint = value;

                if (value)
                {
                    // Activity is null while the fragment is detached. The check skips the
                    // orientation change instead of dereferencing null.
                    if (ItemTemplateId == RotatableItemTemplateId && Activity != null)
                    {
                        Activity.RequestedOrientation = ScreenOrientation.Sensor;
                    }
                }
                else
                {
                    if (ItemTemplateId == RotatableItemTemplateId && Activity != null)
                    {
                        Activity.RequestedOrientation = ScreenOrientation.Portrait;
                    }
                }
            }
        }

        public override void OnResume()
        {
            // Only the visible page restores sensor rotation on resume. Neighbouring pages that
            // also resume leave the orientation alone.
            if (ItemTemplateId == RotatableItemTemplateId && _userVisibleHint && Activity != null)
            {
                Activity.RequestedOrientation = ScreenOrientation.Sensor;
            }

            base.OnResume();
        }

        public override void OnPause()
        {
            if (ItemTemplateId == RotatableItemTemplateId && _userVisibleHint && Activity != null)
            {
                Activity.RequestedOrientation = ScreenOrientation.Portrait;
            }

            base.OnPause();
        }

        public int ItemTemplateId { get; set; }

        private void InitWebView(View view)
        {
            // Runs only when the wrapped view model is an EltariaMediaVideoViewModel. Otherwise
            // the web view keeps its defaults.
            if (ViewModel.ViewModel is EltariaMediaVideoViewModel viewModel)
            {
                var nonVideoLayout = view.FindViewById<RelativeLayout>(Resource.Id.fragment_videoMedia_nonVideoLayout);
                var webView = view.FindViewById<VideoEnabledWebView>(Resource.Id.fragment_videoMedia_webView);
                var videoLayout = view.FindViewById<RelativeLayout>(Resource.Id.fragment_videoMedia_videoLayout);

                webView.SetBackgroundColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.Black)));

                var webClient = new VideoEnabledWebChromeClient(videoLayout, nonVideoLayout);

                webClient.SetOnToggledFullscreen(this);

                webView.SetWebChromeClient(webClient);

                // Passes the second element of each VideoPlayerParams entry as a list. If
                // VideoPlayerParams is null, the ?. makes the argument null.
                webView.SetWebViewClient(new VideoPlayerWebViewClient(viewModel.Provider, viewModel.VideoInfos.VideoPlayerParams?.Select(p => p.Item2).ToList()));

                // Page scripts reach this object under the JavaScript name androidPublicInterface.
                webView.AddJavascriptInterface(new VideoPlayerJavascriptInterface(webView, videoLayout, viewModel.Provider), "androidPublicInterface");
            }
        }

        public void ToggledFullscreen(bool fullscreen)
        {
            if (fullscreen)
            {
                Activity.RequestedOrientation = ScreenOrientation.Landscape;
            }
            else
            {
                Activity.RequestedOrientation = ScreenOrientation.Portrait;
            }
        }
    }
}
