/*
 * Names a user and the post display types they may use as content admin.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.ContentAdmin
{
	public class CreateContentAdminRequest
	{
		public Guid UserId { get; set; }
		public IEnumerable<PostDisplayTypeRequest> AllowedDisplayTypes { get; set; }
	}
}
