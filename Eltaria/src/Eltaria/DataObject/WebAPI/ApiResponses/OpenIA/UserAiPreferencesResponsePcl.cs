/*
 * User AI preferences: the available languages with a default language string, all tones with a
 * default tone id, and the user's AI description.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Cognitive;
using Eltaria.DataObject.Language;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;

public class UserAiPreferencesResponsePcl : ControllerResponsePcl
{
	public List<LanguageSdo> Languages	{ get; set; }
	public string DefaulLanguage { get; set; }
	public List<EltariaAITonePromptDisplaySdo> AllTone { get; set; }
	/// <summary>
	/// This is a non-nullable Guid, so an unset default tone shows up as Guid.Empty rather than
	/// null.
	/// </summary>
	public Guid DefaulToneId { get; set; }
	public string UserAIDescription { get; set; }
}
