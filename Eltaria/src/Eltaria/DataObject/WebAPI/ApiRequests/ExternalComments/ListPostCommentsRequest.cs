/*
 * Pages the comments of one post; Page and Count must be 1 to 100 when validated.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments
{
	public class ListPostCommentsRequest
	{
		public Guid PotId { get; set; }
		[Range(1, 100)]
		public int Page { get; set; } = 1;
		[Range(1, 100)]
		public int Count { get; set; } = 20;
	}
}
