using System.Collections.Generic;
using Eltaria.Mobile.Client.EltariaApiClient.Client;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Client.Clients;

/// <summary>
/// ApiUtilities under the name the clients call it, with the debug trace of a request.
/// </summary>
public class WebApiUtilities : ApiUtilities
{
    /// <summary>
    /// Writes the request to the debug log only.
    /// </summary>
    public static void DebugClient(string method, string methodPath, object parameters = null, string content = null)
    {
        AppLogger.Instance.DebugLog($"{method} {methodPath}", new Dictionary<string, string>
        {
            { "parameters", parameters?.ToString() },
            { "content", content }
        });
    }
}
