/*
 * Controller response returning one new usage policy together with its editor data.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Legal;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Legal
{
    public class NewUsagePolicyResponse : ControllerResponsePcl
    {
        public UsagePolicyAdminWithEditorSdo UsagePolicy { get; set; }
    }
}
