using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Client.EltariaApiClient.Client;

namespace Eltaria.Mobile.Client.Clients;

/// <summary>
/// The web API client under the name and in the form the services call it: the token and the body
/// may be left out, and the parameters go by these names. The work is ApiHttpClient's.
/// </summary>
public class WebApiHttpClient : ApiHttpClient
{
    private static WebApiHttpClient _instance;
    private static readonly object Instancelock = new();

    public new static WebApiHttpClient Instance
    {
        get
        {
            if (_instance != null) return _instance;
            lock (Instancelock)
            {
                _instance ??= new WebApiHttpClient();
            }

            return _instance;
        }
    }

    public new Task<T> GetAsync<T>(string serviceMethodName, CancellationToken cancelationToken = default, IEnumerable<KeyValuePair<string, string>> queryParams = null, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        => base.GetAsync<T>(serviceMethodName, cancelationToken, queryParams, additionalHeaders, isSecured);

    public new Task<T> PostAsync<T>(string serviceMethodName, object request = null, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        => base.PostAsync<T>(serviceMethodName, request, additionalHeaders, isSecured);

    public new Task<T> PutAsync<T>(string serviceMethodName, object request = null, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isSecured = true)
        => base.PutAsync<T>(serviceMethodName, request, additionalHeaders, isSecured);
}
