using System;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Core.Services.CompanyPages
{
    /// <summary>
    /// The company pages the user shares to. Once a network's account was reconnected to share,
    /// the server takes the new permissions for that network's pages.
    /// </summary>
    public class CompanyPageService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private static CompanyPageService _instance;

        public static CompanyPageService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new CompanyPageService();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// A failure is logged; sharing then goes on with the pages' former permissions.
        /// </summary>
        public async Task<bool> UpdateCompanyPagesScope(string network)
        {
            try
            {
                var response = await WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>($"/CompanyPages/{network}/Scope");
                return response?.Success == true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return false;
            }
        }
    }
}
