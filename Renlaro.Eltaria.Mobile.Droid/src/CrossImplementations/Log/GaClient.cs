/*
 * Sends screen views, events and exceptions to Google Analytics through one tracker held in static
 * fields, so every GaClient instance shares it. Initialize must run first; until it has created
 * the tracker, each send method returns without doing anything. Every method swallows its own
 * exceptions, so analytics failures never reach the caller.
 */
using Android.App;
using Android.Gms.Analytics;
using Android.Gms.Analytics.HitBuilders;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Services;
using Xamarin.Essentials;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Log
{
    class GaClient : IGaClient
    {
        static GoogleAnalytics _gaInstance;
        static Tracker _gaTracker;

        public void Initialize()
        {

            try
            {
                // Because the instance is static, setup runs once per process and repeat calls
                // return here.
                if (_gaInstance != null)
                    return;

                _gaInstance = GoogleAnalytics.GetInstance(Application.Context);
                // Queued hits are dispatched every 10 seconds.
                _gaInstance.SetLocalDispatchPeriod(10);
                _gaTracker = _gaInstance.NewTracker(ApiKeys.GaKey);
                _gaTracker.EnableExceptionReporting(true);
                // Advertising ID collection and automatic activity tracking are off, so screens
                // are reported only through SendView. Hits are sent over HTTPS with the IP
                // anonymized.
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
                _gaTracker.Send(new ScreenViewBuilder().Build());
            }
            catch
            {

            }
        }

        /// <summary>
        /// When the caller omits them, the label defaults to "AppEvent" and the value to 0.
        /// </summary>
        public void SendEvent(string category, string action, string label = "AppEvent", long value = 0)
        {
            try
            {
                if (_gaTracker == null)
                    return;

                var ev = new EventBuilder();

                ev.SetCategory(category);
                ev.SetAction(action);
                ev.SetLabel(label);
                ev.SetValue(value);
                _gaTracker.Send(ev.Build());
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

                var ev = new ExceptionBuilder();

                ev.SetDescription(description);
                ev.SetFatal(isFatal);
                _gaTracker.Send(ev.Build());

            }
            catch
            {

            }
        }
    }
}
