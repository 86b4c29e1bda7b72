/*
 * Carries an event search over a date range, with an optional term, audience and type filters.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Campaign;
using Eltaria.DataObject.Events;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Event
{
	public class EventFilterRequest
	{
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		public string? Term { get; set; }
		public Guid? AudienceId { get; set; } // optional
		/// <summary>
		/// These lists start empty, so omitted filters give empty lists rather than null.
		/// </summary>
		public List<EventTypeSdo> EventTypes { get; set; } = new(); // optional
		public List<CampaignTypeFilterSdo> CampaignTypes { get; set; } = new(); // optional
	}
}
