/*
 * Returns the company of the current context as a single Company object.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context
{
    public class CurrentCompanyResponse : ControllerResponsePcl
    {
        public Company Company { get; set; }
    }
}
