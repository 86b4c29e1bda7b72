/*
 * Response carrying guideline Title and Description strings on top of ControllerResponsePcl's
 * inherited fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Moderation;

public class UgcGuidelinesResponse : ControllerResponsePcl
{
	public string Title { get; set; }
	public string Description { get; set; }
}
