/*
 * Plain holder for a prompt string and whether it is the default one. It does not derive from
 * ControllerResponsePcl.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;

public class OpenAIGetPromptResponse
{
	public string Prompt { get; set; }
	public bool IsDefault { get; set; }
}
