/*
 * Carries localized content for a content tag. Required rejects a null or empty culture name or
 * name.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ContentTag
{
	public class ContentTagCreateContentSdo
	{ 
		// required
		[Required]
		public string? CultureName { get; set; }
		[Required]
		public string? Name { get; set; }
		public bool IsDefault { get; set; }
	}
}
