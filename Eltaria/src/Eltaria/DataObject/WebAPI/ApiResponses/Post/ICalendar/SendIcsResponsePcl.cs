/*
 * Plain result with only a success flag; it does not derive from the controller response base.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.ICalendar
{
    public class SendIcsResponsePcl
    {
        public bool Success { get; set; }
    }
}
