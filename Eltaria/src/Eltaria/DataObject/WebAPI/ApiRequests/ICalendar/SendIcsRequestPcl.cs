using Eltaria.DataObject.ICalendar;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ICalendar
{
    /// <summary>
    /// Post an ICS file to given user
    /// </summary>
    public class SendIcsRequestPcl
    {
        /// <summary>
        /// Format of the ICS file to post to the user.
        /// </summary>
        public IcsFormat Format { get; set; }
    }
}
