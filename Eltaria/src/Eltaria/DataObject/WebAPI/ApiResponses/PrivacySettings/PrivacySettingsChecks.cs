/*
 * Controller response that collects per-setting check results, each pairing a setting name with an
 * HTML string; its constructors forward the success flag and message to the base.
 */
using System.Collections.Generic;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.PrivacySettings;

namespace Eltaria.DataObject.WebAPI.ApiResponses.PrivacySettings
{
	public class PrivacySettingsChecks : ControllerResponsePcl
	{
		/// <summary>
		/// Starts as an empty list, so callers can add entries without checking for null first.
		/// </summary>
		public List<PrivacySettingsChecksInfos> Infos { get; set; } = new List<PrivacySettingsChecksInfos>();

		public PrivacySettingsChecks()
		{
		}

		public PrivacySettingsChecks(bool s, string m)
			: base(s, m)
		{
		}

		public PrivacySettingsChecks(bool s)
			: base(s)
		{
		}
	}

	public class PrivacySettingsChecksInfos
	{
		public PrivacySettingsChecksInfos()
		{
		}

		public PrivacySettingsChecksInfos(PrivacySettingNameSdo name, string html)
		{
			Name = name;
			Html = html;
		}

		public PrivacySettingNameSdo Name { get; set; }
		public string Html { get; set; }
	}
}
