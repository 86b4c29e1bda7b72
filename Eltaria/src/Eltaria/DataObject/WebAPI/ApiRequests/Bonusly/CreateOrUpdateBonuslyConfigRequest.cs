/*
 * Carries the settings for creating or updating a Bonusly configuration: thresholds, a key and a
 * list of child configurations.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Bonusly;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Bonusly
{
	public class CreateOrUpdateBonuslyConfigRequest
	{
		public Guid ConfId { get; set; }
		public Guid AudienceId { get; set; }
		public int ThresholdPoint { get; set; }
		public int MaxPoint { get; set; }
		/// <summary>
		/// null! only silences nullable warnings; the value stays null until the binder assigns it.
		/// </summary>
		public string APIKey { get; set; } = null!;
		public List<SonAdminBonuslyConfigSdo> SonBonuslyConfigList { get; set; } = null!;
	}
}
