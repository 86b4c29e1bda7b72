/*
 * Wraps three backend calls for external search behind one lazily created shared instance.
 * SearchPosts and GetFacets build the same ExternalSearchFilterRequest from their arguments and
 * send it as query parameters to two different routes through the shared WebApiHttpClient, so
 * results and facets for one query use the same paging and filter values. GetReAUthUrlM365 builds
 * a raw POST by hand, adding company, culture and optional bearer headers taken from the current
 * API payload.
 */
namespace Eltaria.Mobile.Core.Services.Search
{
    using Renlaro.ZalreTix.WebAPI.Entities.Common.Controls.Search;
    using Eltaria.DataObject.WebAPI.ApiRequests.ExternalSearch;
    using Eltaria.DataObject.WebAPI.ApiResponses.ExternalSearch;
    using Eltaria.DataObject.WebAPI.ApiResponses.MS365;
    using Eltaria.Mobile.Client;
    using Eltaria.Mobile.Client.Clients;
    using Eltaria.Mobile.Client.Extensions.Search;
    using System;
    using System.Globalization;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    public class ExternalSearchService : ServiceBase
    {
        static ExternalSearchService _instance;
        private static readonly object Instancelock = new object();
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static ExternalSearchService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new ExternalSearchService();
                        }
                    }
                }
                return _instance;
            }
        }

        public async Task<ExternalSearchListResponse> SearchPosts(Guid? filteredSearchEndpoint, int count, int page, string terms, CancellationToken ct)
        {
            // Page and count become Page and NbPerPage, and a null filteredSearchEndpoint is
            // placed on the request unchanged.
            var request = new ExternalSearchFilterRequest
            {
                Page = page,
                NbPerPage = count,
                Terms = terms,
                FilteredSearchEndpoint = filteredSearchEndpoint
            };

            return await WebApiHttpClient.Instance.GetAsync<ExternalSearchListResponse>("ExternalSearch/Results", ct, request.AsQueryParameters());
        }

        public async Task<ExternalSearchListFacetsResponse> GetFacets(Guid? filteredSearchEndpoint, int count, int page, string terms, CancellationToken ct)
        {
            var request = new ExternalSearchFilterRequest
            {
                Page = page,
                NbPerPage = count,
                Terms = terms,
                FilteredSearchEndpoint = filteredSearchEndpoint
            };

            return await WebApiHttpClient.Instance.GetAsync<ExternalSearchListFacetsResponse>("ExternalSearch/Facets", ct, request.AsQueryParameters());
        }

        public async Task<MS365InitConnectResponse> GetReAUthUrlM365(string url)
        {
            // This client is not WebApiHttpClient.Instance, so every header the call needs is set
            // here by hand.
            var _httpClient = WebApiUtilities.GetWebApiHttpClient();
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Headers.Add("X-Eltaria-companyId", EltariaApiSecurity.Instance.CurrentApiPayload.CompanyId.ToString());
            request.Headers.Add("X-Eltaria-Culture", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            // The Authorization header is added only when a bearer is present; otherwise the POST
            // carries only the company and culture headers.
            if (!string.IsNullOrEmpty(EltariaApiSecurity.Instance.CurrentApiPayload.AuthenticationBearer))
            {
                request.Headers.Add("Authorization", "Bearer " + EltariaApiSecurity.Instance.CurrentApiPayload.AuthenticationBearer);
            }

            var response = await WebApiUtilities.GetMessageResultAsync<MS365InitConnectResponse>(await _httpClient.SendAsync(request), string.Empty, "POST");
            // A null result and a result whose Success is false both come back as null, so callers
            // only need to check for null.
            if (response == null || !response.Success)
            {
                return null;
            }

            return response;
        }
    }
}
