using Android.Views;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.CrossPlugins.ContextUpdater;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ContextUpdater
{
    /// <summary>
    /// Applies to the activity in front what the user context and the screenshot setting decide;
    /// activities created later apply it themselves (see BaseActivity).
    /// </summary>
    public class AndroidContextUpdater : IContextUpdater
    {
        public void OnContextUpdated()
        {
            OnScreenshotEnabledSettingChanged();
        }

        /// <summary>
        /// FLAG_SECURE blocks screenshots and hides the screen in the recent apps while the session
        /// forbids capture.
        /// </summary>
        public void OnScreenshotEnabledSettingChanged()
        {
            var activity = AndroidService.Instance.CurrentTopActivity?.Activity;
            if (activity == null)
                return;

            activity.RunOnUiThread(() =>
            {
                if (EltariaApp.Instance.IsScreenShotAvailableForCurrentSession)
                    activity.Window.ClearFlags(WindowManagerFlags.Secure);
                else
                    activity.Window.SetFlags(WindowManagerFlags.Secure, WindowManagerFlags.Secure);
            });
        }
    }
}
