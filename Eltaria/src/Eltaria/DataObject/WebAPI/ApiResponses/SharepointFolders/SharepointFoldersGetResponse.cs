/*
 * Controller response listing SharePoint items together with a continuation token, which defaults
 * to an empty string rather than null.
 */
using System.Collections.Generic;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SharepointFolders;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SharepointFolders
{
    public class SharepointFoldersGetResponse : ControllerResponsePcl
    {
        public List<SharepointItemSdo> Items { get; set; }
        public string ContinuationToken { get; set; } = string.Empty;
    }
}
