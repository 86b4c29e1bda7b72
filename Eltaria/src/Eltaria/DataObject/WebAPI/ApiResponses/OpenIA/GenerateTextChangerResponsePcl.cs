/*
 * Response carrying the GeneratedContentInfosSdo from a text change; the empty constructor sets
 * nothing.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Cognitive;
namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;

public class GenerateTextChangerResponsePcl : ControllerResponsePcl
{
	public GeneratedContentInfosSdo GeneratedContentInfos { get; set; }

	public GenerateTextChangerResponsePcl()
	{ }
}
