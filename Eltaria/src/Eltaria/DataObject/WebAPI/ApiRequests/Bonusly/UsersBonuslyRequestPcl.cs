/*
 * Wraps user ids for a Bonusly lookup; the list is null when the request omits it.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Bonusly
{
	public class UsersBonuslyRequestPcl
	{
		public List<Guid> UserIds { get; set; }
	}
}
