/*
 * Event details carried in ExternalSearchResult.EventInformations: organizer, attendee count,
 * meeting link, categories, start and end, response and cancellation state, and location.
 */
using System;
using Eltaria.DataObject.SharepointFolders;

namespace Eltaria.DataObject.ExternalSearch.MS365
{
    public class MS365EventSdo
    {
        public BasicUserInfo Organizer { get; set; }
        public int NbAttendees { get; set; }
        public string JoinMeetingUrl { get; set; }
        public string[] Categories { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool HasResponded { get; set; }
        public string Location { get; set; }
        public bool IsCancelled { get; set; }
    }
}
