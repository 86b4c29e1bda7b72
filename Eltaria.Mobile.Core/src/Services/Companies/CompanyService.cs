using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.CompanyResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.DataObject.Legal;
using Eltaria.DataObject.WebAPI.ApiResponses.SharepointFolders;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Users;

namespace Eltaria.Mobile.Core.Services.Companies
{
    /// <summary>
    /// The companies the user belongs to, kept from the user context and cached, their policies,
    /// their contact, and the price of an SMS alert.
    /// </summary>
    public class CompanyService : ServiceBase
    {
        private const string RootCacheKey = "Companies";
        private const string UserCompaniesKey = "UserCompanies";

        private static readonly object Instancelock = new object();
        private static CompanyService _instance;

        public static CompanyService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new CompanyService();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// Kept in memory and in the cache, so the list is there from the next start.
        /// </summary>
        public Task SetUserCompanies(IList<Company> companies)
        {
            EltariaApp.Instance.UserCompanies = companies;
            return CacheService.Instance.StoreObjectAsync(companies, CacheService.Instance.ComputeCacheKey(RootCacheKey, UserCompaniesKey), CacheDurationInMn.None);
        }

        /// <summary>
        /// From memory, else the cache, else the API. An empty list when none answers.
        /// </summary>
        public async Task<IList<Company>> GetUserCompanies()
        {
            if (EltariaApp.Instance.UserCompanies != null)
                return EltariaApp.Instance.UserCompanies;

            var companies = await CacheService.Instance.GetObjectAsync<List<Company>>(CacheService.Instance.ComputeCacheKey(RootCacheKey, UserCompaniesKey));
            if (companies != null)
            {
                EltariaApp.Instance.UserCompanies = companies;
                return companies;
            }

            try
            {
                var fromApi = await UserService.Instance.GetUserAuthorizedCompaniesAsync(CancellationToken.None);
                if (fromApi != null)
                {
                    await SetUserCompanies(fromApi);
                    return fromApi;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return new List<Company>();
        }

        /// <summary>
        /// True when the user belongs to more than one company, so can switch.
        /// </summary>
        public async Task<bool> IsUserMultiCompanies()
            => (await GetUserCompanies()).Count > 1;

        public async Task<IEnumerable<PoliciesItemInfosSdo>> GetPoliciesAsync(Guid companyId, CancellationToken ct)
        {
            var response = await WebApiHttpClient.Instance.GetAsync<CompanyCguResponsePcl>($"/Companies/{companyId}/Policies", ct);
            return response?.Policies;
        }

        /// <summary>
        /// The price of an SMS alert to the audience, or to every user when audienceId is null,
        /// with the company's balance.
        /// </summary>
        public Task<EstimatePriceResponse> EstimatePrice(CancellationToken ct, Guid? audienceId)
            => WebApiHttpClient.Instance.GetAsync<EstimatePriceResponse>("/Companies/Sms/EstimatePrice", ct,
                audienceId.HasValue ? new Dictionary<string, string> { { "audienceId", audienceId.Value.ToString() } } : null);

        /// <summary>
        /// Opens a mail to the current company's support address; nothing when it has none.
        /// </summary>
        public Task SendMailToCompanyContact()
        {
            var supportMail = EltariaApp.Instance.CurrentCompanySupportMail;
            if (string.IsNullOrWhiteSpace(supportMail))
                return Task.CompletedTask;

            return XService.Instance.UtilitiesClient.SendEmail(string.Empty, string.Empty, new List<string> { supportMail });
        }
    }
}
