/*
 * Holds process-wide client state: a singleton with the connection flag and two handler slots
 * raised by HTTP code, plus API and search configuration built lazily from GlobalConfiguration.
 * AzureFunctionsHttpClient reads IsClientConnected before every post and raises OnHttpDataRequest
 * around it. Because the handler slots are properties rather than events, assigning one replaces
 * any earlier handler.
 */
using Eltaria.Mobile.Client.Configuration;
using Eltaria.Mobile.Client.Events;
using Eltaria.Mobile.Common.Configuration;

namespace Eltaria.Mobile.Client;

public class EltariaClient
{
    #region singleton

    private static readonly object Instancelock = new();
    private static EltariaClient _instance;
    /// <summary>
    /// Built on first access of ApiConfiguration and then reused, so later GlobalConfiguration
    /// changes are not picked up.
    /// </summary>
    private static EltariaApiConfiguration _apiConfiguration;
    private static SearchApiConfiguration _searchApiConfiguration;

    public EltariaClient()
    {
    }

    /// <summary>
    /// The fast path returns without locking, and creation is delegated to GetNewInstance.
    /// </summary>
    public static EltariaClient Instance
    {
        get
        {
            if (_instance != null)
            {
                return _instance;
            }

            // GetNewInstance checks again inside the lock so concurrent first callers receive the
            // same instance.
            return GetNewInstance();
        }
    }

    private static EltariaClient GetNewInstance()
    {
        lock (Instancelock)
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new EltariaClient();
            return _instance;
        }
    }

    #endregion

    /// <summary>
    /// Defaults to false, so every AzureFunctionsHttpClient post returns default(T) until
    /// SetClientState(true) is called.
    /// </summary>
    internal bool IsClientConnected { get; set; }

    /// <summary>
    /// This can be used for platforms that have not way to have a clean connection state
    /// </summary>
    /// <param name="isConnected"></param>
    public void SetClientState(bool isConnected)
    {
        IsClientConnected = isConnected;
    }

    #region Events

    /// <summary>
    /// OnHttpDataRequest is called when the Client families request data or the request is finished to loading.
    /// </summary>
    public HttpClientEvents.HttpDataLoadingEventEventHandler OnHttpDataRequest { get; set; }

    /// <summary>
    /// This event is raised every time the API returns an unauthorized status code, The Forbidden event.
    /// </summary>
    public HttpClientEvents.HttpUnauthorizedEventEventHandler OnHttpUnauthorizedEvent { get; set; }

    #endregion

    #region Configurations

    /// <summary>
    /// Copies the root URL and version once. GetQuery reads ApiVersion from here for every request
    /// address.
    /// </summary>
    public static EltariaApiConfiguration ApiConfiguration => _apiConfiguration ??= new EltariaApiConfiguration
    {
        ApiRootUrl = GlobalConfiguration.WebApiRootUrl,
        ApiVersion = GlobalConfiguration.ApiVersion
    };

    internal static SearchApiConfiguration SearchApiConfiguration =>
        _searchApiConfiguration ??= new SearchApiConfiguration
        {
            ApiRootUrl = GlobalConfiguration.SearchApiRootUrl
        };

    #endregion

    #region test methods

    public void DebugOverrideApiRoot(string url)
    {
    }

    public void DebugOverrideSearchRoot(string url)
    {
    }

    #endregion
}
