/*
 * Returns the companies of the current user as a sequence of Company objects.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context
{
    public class CurrentUserCompaniesResponse : ControllerResponsePcl
    {
        public IEnumerable<Company> Companies { get; set; }
    }
}
