/*
 * Result of a resilient bookmark removal, carrying a plain controller response.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.Mobile.Core.Services.Bookmarks.Models
{
    public class RemoveBookmarkResult : ToggleBookmarkResult<ControllerResponsePcl>
    {
    }
}
