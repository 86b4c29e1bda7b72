/*
 * Response for generated sharing content: the GeneratedContentInfosSdo, the language it was
 * translated to, and the targeted SocialNetworkNameSdo.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Cognitive;
using Eltaria.DataObject.SocialNetwork;
namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;

public class GetOpenAIGeneratedContentForSharingResponsePcl : ControllerResponsePcl
{
	public GeneratedContentInfosSdo GeneratedContent { get; set; }
	public string TranslatedLanguage { get; set; }
	public SocialNetworkNameSdo TargetedNetWork { get; set; }

	public GetOpenAIGeneratedContentForSharingResponsePcl()
	{ }
}
