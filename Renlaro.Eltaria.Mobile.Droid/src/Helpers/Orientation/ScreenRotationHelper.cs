using Android.App;
using Android.Content.PM;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Orientation
{
    /// <summary>
    /// Screens stay in portrait; only while a video is shown may they follow the device's rotation,
    /// and a full-screen video is shown in landscape.
    /// </summary>
    public static class ScreenRotationHelper
    {
        public static void AllowScreenRotation(this Activity activity, VideoEnabledWebView video)
        {
            if (activity == null || video == null)
                return;

            activity.RequestedOrientation = ScreenOrientation.FullSensor;
        }

        public static void DisableScreenRotation(this Activity activity)
        {
            if (activity == null)
                return;

            activity.RequestedOrientation = ScreenOrientation.Portrait;
        }

        public static void ToggleFullScreen(this Activity activity, bool fullscreen)
        {
            if (activity == null)
                return;

            activity.RequestedOrientation = fullscreen ? ScreenOrientation.Landscape : ScreenOrientation.FullSensor;
        }

        /// <summary>
        /// Leaves full screen: the page exits it, and the video's chrome client then hides the
        /// full-screen view.
        /// </summary>
        public static void VideoOrientationChanged(VideoEnabledWebView video)
        {
            if (video == null || !video.IsVideoFullscreen())
                return;

            video.EvaluateJavascript("document.exitFullscreen();", null);
        }
    }
}
