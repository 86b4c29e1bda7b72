/*
 * Response carrying a GeneratedContentInfosSdo suggestion on top of ControllerResponsePcl's
 * inherited fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Cognitive;
namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA.Moderation;
public class UgcModerationContentSuggestion : ControllerResponsePcl
{
	public GeneratedContentInfosSdo GeneratedContentInfos { get; set; }
}
