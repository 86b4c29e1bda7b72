/*
 * Returns the MediaLibraryMediaSdo items created from a Sharepoint file. MediaList carries the
 * Required data annotation, so validation that honours it rejects a null list, while an empty list
 * passes.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary;

public class CreateMediasFromSharepointFileResponse : ControllerResponsePcl
{
    [Required]
    public List<MediaLibraryMediaSdo> MediaList { get; set; }
}
