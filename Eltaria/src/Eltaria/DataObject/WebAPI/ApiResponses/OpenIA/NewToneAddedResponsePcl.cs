/*
 * Response carrying the newly added EltariaAIToneChoicesSdo tone as NewItem.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Cognitive;
namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;
public class NewToneAddedResponsePcl : ControllerResponsePcl
{
	public EltariaAIToneChoicesSdo NewItem { get; set; }
	public NewToneAddedResponsePcl()
	{}
}
