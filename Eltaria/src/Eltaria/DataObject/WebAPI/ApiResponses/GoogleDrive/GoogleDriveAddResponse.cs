/*
 * Controller response returning Google Drive folders as a list of GoogleDriveFolderSdo items after
 * an add call.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.GoogleDrive;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.GoogleDrive
{
    public class GoogleDriveAddResponse : ControllerResponsePcl
    {
        public List<GoogleDriveFolderSdo> Folders { get; set; }
    }
}
