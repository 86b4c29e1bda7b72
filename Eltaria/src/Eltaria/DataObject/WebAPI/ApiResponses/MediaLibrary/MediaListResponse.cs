/*
 * Controller response returning media library items as MediaLibraryMediaSdo entries, along with
 * their paging information.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.MediaLibrary;
using Eltaria.DataObject.Common;
namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary
{
    public class MediaListResponse : ControllerResponsePcl
    {
        public List<MediaLibraryMediaSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
