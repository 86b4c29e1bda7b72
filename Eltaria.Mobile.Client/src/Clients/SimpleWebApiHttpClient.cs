using Eltaria.Mobile.Client.EltariaApiClient.Client;

namespace Eltaria.Mobile.Client.Clients;

/// <summary>
/// The rethrowing web API client under the name the services call it; the work is
/// SimpleHttpClient's.
/// </summary>
public class SimpleWebApiHttpClient : SimpleHttpClient
{
    private static SimpleWebApiHttpClient _instance;
    private static readonly object Instancelock = new();

    public new static SimpleWebApiHttpClient Instance
    {
        get
        {
            if (_instance != null) return _instance;
            lock (Instancelock)
            {
                _instance ??= new SimpleWebApiHttpClient();
            }

            return _instance;
        }
    }
}
