using System.Threading.Tasks;
using Eltaria.DataObject.WebAPI.ApiRequests.QuietHours;
using Eltaria.DataObject.WebAPI.ApiResponses.QuietHours;
using Eltaria.Mobile.Client.Clients;

namespace Eltaria.Mobile.Core.Services.QuietHours
{
    /// <summary>
    /// The user's quiet hours and do-not-disturb period, during which notifications stay silent.
    /// </summary>
    public class QuietHoursService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private static QuietHoursService _instance;

        public static QuietHoursService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new QuietHoursService();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// Configuration is null when the user never set one.
        /// </summary>
        public Task<GetUserQuietHoursConfigurationResponse> GetConfiguration()
            => WebApiHttpClient.Instance.GetAsync<GetUserQuietHoursConfigurationResponse>("/QuietHours/Me");

        /// <summary>
        /// The request carries the whole configuration, which replaces the stored one.
        /// </summary>
        public Task<UpdateQuietHoursConfigurationResponse> SaveConfiguration(UpdateUserQuietHoursConfigurationRequest request)
            => WebApiHttpClient.Instance.PutAsync<UpdateQuietHoursConfigurationResponse>("/QuietHours/Me", request);

        /// <summary>
        /// The same as SaveConfiguration, as the quiet hours picker names it.
        /// </summary>
        public Task<UpdateQuietHoursConfigurationResponse> SaveQuietHoursConfiguration(UpdateUserQuietHoursConfigurationRequest request)
            => SaveConfiguration(request);
    }
}
