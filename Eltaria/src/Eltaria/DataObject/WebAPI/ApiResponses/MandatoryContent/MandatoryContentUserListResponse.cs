/*
 * Controller response returning MandatoryContentUserSdo rows and the paging information for the
 * mandatory content user list.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MandatoryContent
{
    public class MandatoryContentUserListResponse : ControllerResponsePcl
    {
        public PagingItemSdo PagingInfos { get; set; }

        //Model
        public IList<MandatoryContentUserSdo> PaginatedList { get; set; }
    }
}
