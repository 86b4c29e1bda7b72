/*
 * Response carrying generated text and its language string; the empty constructor sets nothing.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Cognitive;
namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;

public class TextGenerativeAIResponsePcl : ControllerResponsePcl
{
	public string GeneratedText { get; set; }
	public string Language	{ get; set; }
	public TextGenerativeAIResponsePcl()
	{}
}
