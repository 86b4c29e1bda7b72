/*
 * Controller response whose States maps int keys to int values, filled by whoever builds it.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;

namespace Eltaria.DataObject.SupportMyCause.Admin.Responses
{
    public class SmcAdminGetPropositionStateResponse : ControllerResponsePcl
    {
        public Dictionary<int, int> States { get; set; }
    }
}
