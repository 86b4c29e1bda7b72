/*
 * Sets up a video web view inside a container view whenever video info arrives. It finds the
 * non-video layout, the VideoEnabledWebView and the video layout by ID under target, and paints
 * the web view black. It then wires in three pieces: a chrome client that switches between the two
 * layouts, a web view client built from the provider and player parameters, and a JavaScript
 * interface. The binding itself is registered as the chrome client's fullscreen callback.
 */
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Medias.VideoPlayer;
using Java.Lang;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.Medias;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.VideoEnabledWebView
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class MediaGalleryVideoConfigViewTargetBinding : MvxAndroidTargetBinding<View, EltariaVideoInfosViewModel>, VideoEnabledWebChromeClient.IToggledFullscreenCallback

    {
        public MediaGalleryVideoConfigViewTargetBinding(View target)
            : base(target)
        {
        }

        protected override void SetValueImpl(View target, EltariaVideoInfosViewModel value)
        {
            if (target != null && value != null)
            {
                // The web view must exist under target, since a missing one makes the background
                // call below throw NullReferenceException.
                RelativeLayout nonVideoLayout = target.FindViewById<RelativeLayout>(Resource.Id.nonVideoLayout);

                Views.Controls.VideoEnabledWebView.VideoEnabledWebView videoEnabledWebView =
                    target.FindViewById<Views.Controls.VideoEnabledWebView.VideoEnabledWebView>(Resource.Id.videoEnabledWebView);

                RelativeLayout videoLayout = target.FindViewById<RelativeLayout>(Resource.Id.videoLayout);

                videoEnabledWebView.SetBackgroundColor(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(
                    AndroidService.Instance.Context, Android.Resource.Color.Black)));

                //VideoEnabledWebChromeClient
                VideoEnabledWebChromeClient videoEnabledWebChromeClient =
                    new VideoEnabledWebChromeClient(nonVideoLayout, videoLayout);

                videoEnabledWebChromeClient.SetOnToggledFullscreen(this);
                videoEnabledWebView.SetWebChromeClient(videoEnabledWebChromeClient);
                // Only the second item of each player parameter pair goes to the client, and a
                // null VideoPlayerParams passes null instead of a list.
                videoEnabledWebView.SetWebViewClient(new VideoPlayerWebViewClient(value.Provider, value.VideoPlayerParams?.Select(p => p.Item2).ToList()));

                //Custom
                videoEnabledWebView.AddJavascriptInterface(new VideoPlayerJavascriptInterface(videoEnabledWebView, nonVideoLayout, value.Provider), "androidPublicInterface");
            }
        }

        /// <summary>
        /// Fullscreen changes reported by the chrome client are received here and ignored.
        /// </summary>
        public void ToggledFullscreen(bool fullscreen)
        {
        }
    }
}
