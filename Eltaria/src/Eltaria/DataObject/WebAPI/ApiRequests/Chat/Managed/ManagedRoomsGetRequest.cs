/*
 * Identifies a managed room by id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat.Managed
{
	public class ManagedRoomsGetRequest
	{
		[Required]
		public Guid Id { get; set; }
	}
}
