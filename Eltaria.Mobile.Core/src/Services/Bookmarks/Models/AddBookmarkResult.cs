/*
 * Result of a resilient bookmark add, carrying the server's add response.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Bookmark;

namespace Eltaria.Mobile.Core.Services.Bookmarks.Models
{
    public class AddBookmarkResult : ToggleBookmarkResult<AddBookmarkResponsePcl>
    {
    }
}
