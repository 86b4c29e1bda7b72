/*
 * Starts App Center analytics and crash reporting when constructed, then reports any crash from
 * the previous session as a ReportCrash event on a background task. TrackEvent and TrackError pass
 * their arguments straight to Analytics and Crashes. SetUserId tags the App Center user,
 * substituting the last stored id for an empty one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Preferences;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Log
{
    internal class AppCenterClient : IAppCenterClient
    {
        public AppCenterClient()
        {
            Analytics.SetEnabledAsync(true);
            Crashes.SetEnabledAsync(true);
            AppCenter.Start(ApiKeys.AppCenterKeyAndroid, typeof(Analytics), typeof(Crashes));

            // The crash check runs on a thread-pool task that is not awaited. The constructor
            // returns at once, and exceptions from the task do not reach the caller.
            Task.Run(async () =>
            {
                await ReportLastCrash();
            });
        }

        public void SetUserId(Guid userId)
        {
            // Guid.Empty is replaced by the last stored user id. If reading that id throws, the
            // empty Guid is sent unchanged.
            if (userId == Guid.Empty)
            {
                try
                {
                    userId = PreferencesService.Instance.LastUserId;
                }
                catch { }
            }

            AppCenter.SetUserId(userId.ToString());
        }

        public async Task ReportLastCrash()
        {
            if (await Crashes.HasCrashedInLastSessionAsync())
            {
                var crashReport = await Crashes.GetLastSessionCrashReportAsync();
                if (crashReport != null)
                {
                    // The crash id and the error time go out as string properties. The time uses
                    // the sortable "s" pattern, year-month-day, then T, then hour:minute:second.
                    var properties = new Dictionary<string, string>
                    {
                        {"CrashId", crashReport.Id},
                        {"AppErrorTime", crashReport.AppErrorTime.ToString("s")}
                    };
                    TrackEvent("ReportCrash", properties);
                }
            }
        }

        public void TrackEvent(string eventName, IDictionary<string, string> properties = null)
        {
            Analytics.TrackEvent(eventName, properties);
        }

        public void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Crashes.TrackError(exception, properties);
        }
    }
}
