/*
 * Bookmark creation response; the bool constructor passes success to the base class, and the new
 * bookmark's Guid and creation time stay null until set.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Bookmark
{
    public class AddBookmarkResponsePcl : ControllerResponsePcl
    {
        public AddBookmarkResponsePcl()
        {
        }

        public AddBookmarkResponsePcl(bool success)
            : base(success)
        {
        }

        public Guid? BokId { get; set; }
        public DateTime? CreatedAt { get; set; }
    }
}
