/*
 * Replaces the post display types allowed for an existing content admin.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.ContentAdmin
{
	public class UpdateContentAdminRequest
	{
		public IEnumerable<PostDisplayTypeRequest> AllowedDisplayTypes { get; set; }
	}
}
