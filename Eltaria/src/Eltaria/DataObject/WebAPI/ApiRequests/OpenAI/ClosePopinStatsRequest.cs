/*
 * Identifies a popin session and its generated content, and records how the use of it ended.
 */
using Eltaria.DataObject.Cognitive;
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI
{
    public class ClosePopinStatsRequest
    {
        public Guid SessionPopinId { get; set; }
		public Guid GeneratedContentId { get; set; }
		public EndingUseMethodTypeSdo EndingUseMethodType { get; set; }
	}
}
