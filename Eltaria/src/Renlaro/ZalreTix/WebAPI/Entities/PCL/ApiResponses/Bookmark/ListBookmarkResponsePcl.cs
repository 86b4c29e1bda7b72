/*
 * Wraps a bookmark list result object; the bool constructor forwards its flag to the base response
 * constructor.
 */
using Eltaria.DataObject.Bookmark;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Bookmark
{
    public class ListBookmarkResponsePcl : ControllerResponsePcl
    {
        public ListBookmarkResponseSdo ListBookmarkResponse { get; set; }

        public ListBookmarkResponsePcl()
        {
        }
        public ListBookmarkResponsePcl(bool s) : base(s)
        {
        }
    }
}
