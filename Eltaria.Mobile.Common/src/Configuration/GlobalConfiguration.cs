using System;
using System.Collections.Generic;
using System.Reflection;

namespace Eltaria.Mobile.Common.Configuration
{
    /// <summary>
    /// The app's settings. Every root URL hangs off one server root, read once from the
    /// ELTARIA_SERVER_URL environment variable, so a run or a test points the whole app at a server
    /// of its own. Unset, the root is this machine, never a remote address. Roots end with "/" but
    /// the search API's, whose endpoints start with one.
    /// </summary>
    public static class GlobalConfiguration
    {
        public const string ServerUrlSetting = "ELTARIA_SERVER_URL";

        public static readonly string ServerRootUrl = ReadServerRootUrl();

        public static string WebApiRootUrl => ServerRootUrl;

        public static string SearchApiRootUrl => ServerRootUrl + "search";

        public static string WebRootUrl => ServerRootUrl + "web/";

        public static string HubRootUrl => ServerRootUrl + "hub/";

        public static string SignalREltariaHubUrl => ServerRootUrl + "signalr/eltaria";

        public static string ApiVersion => "v1";

        /// <summary>
        /// Off, so twitter links open in the app's own viewer.
        /// </summary>
        public static bool UseExternalLinksTwitter => false;

        /// <summary>
        /// The running build's version, as the sign-in screens show it.
        /// </summary>
        public static string AppVersionInfo => $"v{(Assembly.GetEntryAssembly() ?? typeof(GlobalConfiguration).Assembly).GetName().Version}";

        /// <summary>
        /// Hosts whose certificate must carry one of AllowedPublicKeys (upper case, one line each).
        /// None is pinned, so every host gets the platform's validation.
        /// </summary>
        public static List<string> HostsToVerify { get; } = new List<string>();

        public static Dictionary<string, string> AllowedPublicKeys { get; } = new Dictionary<string, string>();

        private static string ReadServerRootUrl()
        {
            var url = Environment.GetEnvironmentVariable(ServerUrlSetting);
            if (string.IsNullOrWhiteSpace(url))
            {
                url = "http://127.0.0.1:5080/";
            }

            return url.EndsWith("/") ? url : url + "/";
        }
    }
}
