/*
 * Returns the mobile theme settings that apply in the current context.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Company.CopSettings;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context
{
    public class CurrentMobileThemeResponse : ControllerResponsePcl
    {
        public MobileThemeSettingsSdo Theme { get; set; }
    }
}
