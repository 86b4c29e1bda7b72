/*
 * Plain holder for MediaLibraryMediaSdo items created from OneDrive, with no inherited response
 * fields.
 */
using System.Collections.Generic;
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary;

public class CreateMediasFromOneDriveResponse
{
    public List<MediaLibraryMediaSdo> MediaList { get; set; }
}
