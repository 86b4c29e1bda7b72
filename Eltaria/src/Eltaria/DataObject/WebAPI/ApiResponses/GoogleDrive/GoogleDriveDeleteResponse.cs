/*
 * Controller response mapping each string key to a boolean result for that item.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.GoogleDrive
{
    public class GoogleDriveDeleteResponse : ControllerResponsePcl
    {
        public Dictionary<string, bool> Results { get; set; }
    }
}
