/*
 * Controller response returning the media library items created from a Google Drive file.
 * MediaList is marked Required for data annotation validation.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.MediaLibrary;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiResponses.GoogleDrive
{
    public class CreateMediasFromGoogleDriveFileResponse : ControllerResponsePcl
    {
        [Required]
        public List<MediaLibraryMediaSdo> MediaList { get; set; }
    }
}
