/*
 * Returns one page of whitelisted-user import records, along with the total number of pages.
 */
using Eltaria.DataObject.WhitelistedUsers;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.WhitelistedUsers
{
    public class ListWhitelistedUserImportsResponse : ControllerResponsePcl
    {
        public List<WhitelistedUserImportSdo> Imports { get; set; }

        public int PageCount { get; set; }
    }
}
