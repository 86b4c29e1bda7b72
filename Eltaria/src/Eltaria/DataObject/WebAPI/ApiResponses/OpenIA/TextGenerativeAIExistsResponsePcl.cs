/*
 * Response telling whether a text generative AI entry exists.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;
public class TextGenerativeAIExistsResponsePcl : ControllerResponsePcl
{
	public bool Exists { get; set; }
}
