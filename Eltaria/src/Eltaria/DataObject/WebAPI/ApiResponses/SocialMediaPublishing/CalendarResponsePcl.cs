/*
 * Response object that carries a list of calendar cell data on top of the base controller
 * response. Its three constructors only pass their arguments to the base class.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SocialMediaPublishing;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialMediaPublishing
{
    public class CalendarResponsePcl : ControllerResponsePcl
    {
        public CalendarResponsePcl() : base() { }
        public CalendarResponsePcl(bool success) : base(success) { }
        public CalendarResponsePcl(bool success, string message) : base(success, message) { }

        /// <summary>
        /// Has no initializer, so it is null, not an empty list, until assigned.
        /// </summary>
        public List<SmpCalendarCellDataSdo> Items { get; set; }
    }
}
