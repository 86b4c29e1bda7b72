/*
 * Wraps a channel UGC configuration for create-or-update.
 */
using Eltaria.DataObject.Channel.UgcConfig;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.UgcConfig
{
	public class UpsertChannelUgcConfigRequest
	{
		public ChannelUgcConfigSdo Config { get; set; }
	}
}
