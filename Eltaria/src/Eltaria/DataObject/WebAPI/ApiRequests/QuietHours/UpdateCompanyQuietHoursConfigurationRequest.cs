/*
 * Wraps the company-wide quiet hours configuration to save.
 */
using Eltaria.DataObject.QuietHours;

namespace Eltaria.DataObject.WebAPI.ApiRequests.QuietHours
{
    public class UpdateCompanyQuietHoursConfigurationRequest
    {
        public CompanyQuietHoursConfigurationSdo Configuration { get; set; }
    }
}
