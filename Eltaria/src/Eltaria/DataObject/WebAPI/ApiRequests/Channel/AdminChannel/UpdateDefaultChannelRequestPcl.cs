/*
 * Names, by id, the channel that is to become the default.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.AdminChannel
{
	public class UpdateDefaultChannelRequestPcl
	{
		public Guid ChaId { get; set; }
	}
}
