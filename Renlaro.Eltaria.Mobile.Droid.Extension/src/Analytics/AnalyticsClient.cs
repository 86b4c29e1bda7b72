/*
 * Sends screen views, events and exceptions to Google Analytics through one tracker held in static
 * fields and shared by every instance. Initialize must run first. It creates the tracker once, and
 * until that succeeds each send method returns without doing anything. Every method catches and
 * discards any exception, so analytics failures do not reach callers.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Extension.Analytics
{
    using Android.Gms.Analytics;
    using Android.Gms.Analytics.HitBuilders;
    using global::Eltaria.Mobile.Common.Configuration;
    using global::Eltaria.Mobile.Common.Services;

    public class AnalyticsClient : IGaClient
    {
        private static GoogleAnalytics _gaInstance;
        private static Tracker _gaTracker;

        public void Initialize()
        {
            try
            {
                // The static instance works as a once-only guard, so later calls from any
                // AnalyticsClient return here and keep the first tracker.
                if (_gaInstance != null)
                    return;
                _gaInstance = GoogleAnalytics.GetInstance(AndroidService.Instance.Context);
                // Hits are queued on the device and dispatched every 10 seconds.
                _gaInstance.SetLocalDispatchPeriod(10);
                _gaTracker = _gaInstance.NewTracker(ApiKeys.GaKey);
                _gaTracker.EnableExceptionReporting(true);
                // Advertising ID collection and automatic activity screen tracking are off, so
                // screen views come only from SendView.
                _gaTracker.EnableAdvertisingIdCollection(false);
                _gaTracker.EnableAutoActivityTracking(false);
                _gaTracker.SetUseSecure(true);
                _gaTracker.SetAnonymizeIp(true);
            }
            catch
            {
            }
        }

        public void SendView(string screenName)
        {
            try
            {
                if (_gaTracker == null)
                    return;
                _gaTracker.SetScreenName(screenName);
                // The screen name set on the tracker stays on it and is attached to later hits as
                // well.
                _gaTracker.Send(new ScreenViewBuilder().Build());
            }
            catch
            {
            }
        }

        /// <summary>
        /// When callers leave them out, events get the label "AppEvent" and the value 0.
        /// </summary>
        public void SendEvent(string category, string action, string label = "AppEvent", long value = 0)
        {
            try
            {
                if (_gaTracker == null)
                    return;
                var builder = new EventBuilder();
                builder.SetCategory(category);
                builder.SetAction(action);
                builder.SetLabel(label);
                builder.SetValue(value);
                _gaTracker.Send(builder.Build());
            }
            catch
            {
            }
        }

        public void SendException(string description, bool isFatal)
        {
            try
            {
                if (_gaTracker == null)
                    return;
                var builder = new ExceptionBuilder();
                builder.SetDescription(description);
                builder.SetFatal(isFatal);
                _gaTracker.Send(builder.Build());
            }
            catch
            {
            }
        }
    }
}
