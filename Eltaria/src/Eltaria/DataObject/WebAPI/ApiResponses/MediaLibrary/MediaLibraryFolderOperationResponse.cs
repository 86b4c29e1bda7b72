/*
 * Outcome of a folder operation: the success flag goes to the base, and the ids of the media that
 * failed are listed here.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MediaLibrary;

public class MediaLibraryFolderOperationResponse : ControllerResponsePcl
{
	public MediaLibraryFolderOperationResponse(bool success, IList<System.Guid> errorMediaIds = null) : base(success)
	{
		// A null or omitted list becomes an empty one, so ErrorMediaIds is never null right after
		// construction, though the public setter can still assign null later.
		ErrorMediaIds = errorMediaIds ?? new List<System.Guid>();
	}
    public IList<System.Guid> ErrorMediaIds { get; set; }
}
