/*
 * Response carrying one preview URL string; the parameterless constructor runs the base default
 * constructor and leaves PreviewUrl null.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SharepointFolders
{
	public class MediaPreviewByShareUrlResponse : ControllerResponsePcl
	{
		public string PreviewUrl { get; set; }

		public MediaPreviewByShareUrlResponse()
		{
		}
	}
}
