/*
 * Controller response for listing Google Drive folders. It carries a sequence of
 * GoogleDriveFolderSdo items and the paging information that goes with them.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Category;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.GoogleDrive;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.GoogleDrive
{
    public class GoogleDriveListResponse : ControllerResponsePcl
    {
        public IEnumerable<GoogleDriveFolderSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }

    }
}
