/*
 * Controller response with a list of SharepointItemSdo items and a continuation token string that
 * defaults to empty rather than null.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SharepointFolders;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.GoogleDrive
{
    public class GoogleDriveGetResponse : ControllerResponsePcl
    {
        public List<SharepointItemSdo> Items { get; set; }
        public string ContinuationToken { get; set; } = string.Empty;
    }
}
