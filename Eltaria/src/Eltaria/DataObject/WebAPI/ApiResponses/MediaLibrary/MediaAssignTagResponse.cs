/*
 * Plain result of assigning a tag: the MediaContentTagSdo and whether the assignment is new.
 */
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary;

public class MediaAssignTagResponse
{
    public bool IsNewlyAssigned { get; set; }
    public MediaContentTagSdo MediaTag { get; set; }
}
