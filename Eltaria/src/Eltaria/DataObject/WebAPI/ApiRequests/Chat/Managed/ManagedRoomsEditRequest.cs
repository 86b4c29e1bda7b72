/*
 * Input for creating or editing a managed room: name, optional audience and media, a disabled flag
 * and admins.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.ManagedRooms;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat.Managed
{
	public class ManagedRoomsEditRequest
	{
		/// <summary>
		/// Required together with MinLength(1) rejects a null or empty name.
		/// </summary>
		[Required]
		[MinLength(1)]
		public string Name { get; set; } = null!;
		public Guid? AudienceId { get; set; } // optional
		public Guid? MediaId { get; set; }
		public bool Disabled { get; set; }
		public List<ManagedRoomsAdminSdo> Admins { get; set; }
	}
}
