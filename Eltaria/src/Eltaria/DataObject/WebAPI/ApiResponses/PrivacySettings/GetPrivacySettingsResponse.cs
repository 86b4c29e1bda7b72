/*
 * Controller response listing privacy setting sections; the list stays null until assigned.
 */
using System.Collections.Generic;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.PrivacySettings;

namespace Eltaria.DataObject.WebAPI.ApiResponses.PrivacySettings
{
	public class GetPrivacySettingsResponse : ControllerResponsePcl
	{
		public List<PrivacySettingSectionSdo> Sections { get; set; }
	}
}
