/*
 * Admin settings response holding the parameters per model, all prompts, the group configurations,
 * and the current group.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;
using Eltaria.DataObject.Cognitive;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;
public class OpenAIAdminSettingsReponsePcl : ControllerResponsePcl
{
	public List<ModelParameterSdo> ParametersPerModel { get; set; }
	public AllPromptsSdo AllPrompts { get; set; }
	public List<GroupConfigSdo> GroupList { get; set; }
	/// <summary>
	/// A separate reference; nothing here requires it to appear in GroupList.
	/// </summary>
	public GroupConfigSdo CurrentGroup { get; set; }
}
