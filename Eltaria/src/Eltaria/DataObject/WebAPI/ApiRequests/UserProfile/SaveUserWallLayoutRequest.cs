/*
 * Carries a nullable wall display mode to save for the user.
 */
using Eltaria.DataObject.Wall;

namespace Eltaria.DataObject.WebAPI.ApiRequests.UserProfile
{
    public class SaveUserWallLayoutRequest
    {
        public WallDisplayMode? WallLayout { get; set; }
    }
}
