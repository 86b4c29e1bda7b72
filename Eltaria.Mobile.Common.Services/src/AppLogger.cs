/*
 * Sends app telemetry to App Center analytics and crash reporting, and sends view names to an
 * optional analytics client, all through one lazily created shared instance. One of the two
 * Initialize overloads must succeed first. Until then the tracking and context methods return
 * without doing anything, while DebugLog and LogMessageType still run. Events and errors are
 * enriched by GetCommonProperties with device, user, company, version and settings values read
 * from EltariaApp, plus the authentication and device ids held in fields that UpdateContext and
 * SetDeviceId set. Most tracking calls catch and discard their own exceptions.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Eltaria.Mobile.Common.Configuration;

namespace Eltaria.Mobile.Common.Services
{
    public class AppLogger
    {
        /// <summary>
        /// Set to Guid.Empty whenever UpdateContext receives null; it is sent both as the App
        /// Center user id and as the AuthenticationId property.
        /// </summary>
        private Guid _authenticationId = Guid.Empty;

        private static AppLogger _instance;

        private bool _isIntialized;
        private string _deviceId;
        private IGaClient _gaClient;

        private static readonly object Instancelock = new object();

        /// <summary>
        /// The outer null check skips the lock once the instance exists, and the inner check stops
        /// two threads that both saw null from each creating an instance.
        /// </summary>
        public static AppLogger Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new AppLogger();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// The user id is set before Start, from the signed-in profile or the empty Guid. The flag
        /// is set only as the last step, so any exception on the way leaves every tracking call
        /// disabled.
        /// </summary>
        public void Initialize(bool isDroid)
        {
            try
            {
                var key = isDroid ? ApiKeys.AppCenterKeyAndroid : ApiKeys.AppCenterKeyIos;

                Analytics.SetEnabledAsync(true);
                Crashes.SetEnabledAsync(true);

                AppCenter.SetUserId(GetCurrentUserId().ToString());

                AppCenter.Start(key, typeof(Analytics), typeof(Crashes));

                _isIntialized = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The platform's form: the App Center client starts App Center itself, and the analytics
        /// client is started here and then receives the views. Any exception is swallowed, and
        /// tracking stays off.
        /// </summary>
        public void Initialize(IAppCenterClient appCenterClient, IGaClient gaClient)
        {
            try
            {
                gaClient?.Initialize();
                _gaClient = gaClient;

                // The analytics client is stored before the user id is set, so if SetUserId
                // throws, _gaClient is kept but tracking stays off.
                appCenterClient.SetUserId(GetCurrentUserId());

                _isIntialized = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Before initialization the call is ignored entirely, so the previous authentication id is
        /// kept rather than cleared.
        /// </summary>
        public void UpdateContext(Guid? authenticationId)
        {
            if (!_isIntialized)
            {
                return;
            }

            if (authenticationId.HasValue)
            {
                _authenticationId = authenticationId.Value;
            }
            else
            {
                _authenticationId = Guid.Empty;
            }

            AppCenter.SetUserId(_authenticationId.ToString());
        }

        /// <summary>
        /// Falls back to Guid.Empty when there is no profile or user, or when reading them throws.
        /// </summary>
        private Guid GetCurrentUserId()
        {
            try
            {
                var currentUserId = Guid.Empty;

                if (EltariaApp.Instance.CurrentUserProfile != null &&
                    EltariaApp.Instance.CurrentUserProfile.User != null)
                {
                    currentUserId = EltariaApp.Instance.CurrentUserProfile.User.Id;
                }

                return currentUserId;
            }
            catch (Exception)
            {
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Not gated on initialization; the stored value goes out as the DeviceId property and
        /// stays null if this is never called.
        /// </summary>
        public void SetDeviceId(string deviceId)
        {
            _deviceId = deviceId;
        }

        public void TrackView(string name)
        {
            if (!_isIntialized)
            {
                return;
            }

            if (name == null)
            {
                return;
            }

            TrackCleanedView(name);
        }

        /// <summary>
        /// Tracks the runtime type name, so an instance of a class named LoginActivity is recorded
        /// as "Login" once the name is cleaned.
        /// </summary>
        public void TrackView(object name)
        {
            if (!_isIntialized)
            {
                return;
            }

            if (name == null)
            {
                return;
            }

            TrackCleanedView(name.GetType().Name);
        }

        private void TrackCleanedView(string name)
        {
            // Replace removes every occurrence, not only a suffix. For example, "ViewerFragment"
            // becomes "erFragment" and then "er".
            name = name
                .Replace("View", "")
                .Replace("Activity", "")
                .Replace("Fragment", "");

            // The view is recorded as an App Center event named VIEW. The analytics client call
            // that follows sits outside any try block, so an exception from it reaches the caller.
            TrackEvent($"VIEW", new Dictionary<string, string> { { "View", name } });
            _gaClient?.SendView(name);
        }

        public void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (!_isIntialized)
            {
                return;
            }

            try
            {
                // New keys are added to the caller's own dictionary when one is given. If that
                // dictionary already holds one of the common keys, Add throws and the catch below
                // drops the event silently.
                var commonProperties = GetCommonProperties(properties);
                WriteEvent($"EVENT", name, properties);
                Analytics.TrackEvent(name, commonProperties);
            }
            catch (Exception)
            {
            }
        }

        public void TrackException(Exception exception, IDictionary<string, string> properties = null)
        {
            if (!_isIntialized)
            {
                return;
            }

            // Delegates with the fixed message "Error", so the exception always reaches Crashes
            // even when no message is supplied.
            TrackException("Error", exception, properties);
        }

        public void TrackException(string message, Exception exception = null,
            IDictionary<string, string> properties = null)
        {
            if (!_isIntialized)
            {
                return;
            }

            try
            {
                var commonProperties = GetCommonProperties(properties);
                // A caller dictionary that already contains "Message" makes this Add throw, and
                // the whole error report is then discarded.
                commonProperties.Add("Message", message);

                var exceptionToUse = exception;

                // Only one level is unwrapped: for a wrapper whose InnerException is set, the
                // inner exception is reported and the outer one's stack is lost.
                if (exception?.InnerException != null)
                {
                    exceptionToUse = exception.InnerException;
                }

                // With no exception and a blank message nothing is reported. Otherwise a new
                // Exception is built from the message; since it was never thrown, its StackTrace
                // is null and nothing is appended to the message.
                if (exception == null)
                {
                    if (string.IsNullOrWhiteSpace(message))
                    {
                        return;
                    }

                    exceptionToUse = new Exception(message);
                }

                WriteEvent($"ERROR", message + exceptionToUse.StackTrace);

                Crashes.TrackError(exceptionToUse, commonProperties);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Like DebugLog, for a message of the given type.
        /// </summary>
        public void LogMessageType(DbConstants.MessageType messageType, string message)
        {
            // Runs whether or not initialization happened, like DebugLog.
            try
            {
                WriteEvent(messageType.ToString(), message);
            }
            catch
            {
            }
        }

        public void DebugLog(string name, IDictionary<string, string> properties = null)
        {
            try
            {
                WriteEvent($"DEBUG", name, properties);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each value is read inside its own try, so a missing device, profile, company or version
        /// replaces only that one entry with its fallback and keeps the rest. Keys are added with
        /// Add, so each key must not already be present.
        /// </summary>
        private IDictionary<string, string> GetCommonProperties(IDictionary<string, string> properties = null)
        {
            if (properties == null)
            {
                properties = new Dictionary<string, string>();
            }

            try
            {
                properties.Add("Os",
                    EltariaApp.Instance.CurrentDevice.Os.ToString());
            }
            catch
            {
                properties.Add("Os",
                    "Unknow");
            }

            try
            {
                properties.Add("UId",
                    EltariaApp.Instance.CurrentUserProfile.User.Id.ToString());
            }
            catch
            {
                properties.Add("UId", Guid.Empty.ToString());
            }

            try
            {
                // This throws when CurrentCompany is null, so the fallback value is the empty Guid.
                properties.Add("CId",
                    EltariaApp.Instance.CurrentCompany.Id.ToString());
            }
            catch
            {
                properties.Add("CId", Guid.Empty.ToString());
            }

            try
            {
                properties.Add("Permalink",
                    EltariaApp.Instance.CurrentCompany.Permalink);
            }
            catch
            {
                properties.Add("Permalink", "Unknow");
            }

            try
            {
                properties.Add("Version",
                    EltariaApp.Instance.CurrentVersion.Version.ToString());
            }
            catch
            {
                properties.Add("Version", "Unknow");
            }

            properties.Add("AppId", ApiKeys.MobileAppId);

            try
            {
                properties.Add("DarkMode",
                    EltariaApp.Instance.IsInDarkMode.ToString());
            }
            catch
            {
                properties.Add("DarkMode", "Unknow");
            }

            try
            {
                properties.Add("ApplicationName",
                    "Eltaria");
            }
            catch
            {
                properties.Add("ApplicationName", "Unknow");
            }

            try
            {
                properties.Add("IsHuawei",
                    false.ToString());
            }
            catch
            {
                properties.Add("IsHuawei", "false");
            }

            try
            {
                properties.Add("UseWallV2",
                    EltariaApp.Instance.IsWallV2Enabled.ToString());
            }
            catch
            {
                properties.Add("UseWallV2", "false");
            }

            try
            {
                properties.Add("IsBiometricsEnabled", EltariaApp.Instance.IsBiometricsEnabled.ToString());
            }
            catch
            {
                properties.Add("IsBiometricsEnabled", "false");
            }

            properties.Add("FromExtension", "false");
            properties.Add("AuthenticationId", _authenticationId.ToString());
            // Null when SetDeviceId was never called.
            properties.Add("DeviceId", _deviceId);

            return properties;
        }

        private void WriteEvent(string debugType, string name, IDictionary<string, string> properties = null)
        {
        }

        /// <summary>
        /// A static lock serialises console writes so lines from different threads do not
        /// interleave.
        /// </summary>
        private class ConsoleWriter
        {
            private static readonly object _MessageLock = new object();
            public static void WriteMessage(string message)
            {
                lock (_MessageLock)
                {
                    Console.WriteLine(message);
                }
            }
        }
    }
}
