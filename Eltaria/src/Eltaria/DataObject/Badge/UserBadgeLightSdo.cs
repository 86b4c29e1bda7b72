/*
 * Extends the light user record with a badge Level number.
 */
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Badge
{
    public class UserBadgeLightSdo : UserLightSdo
    {
        public int Level { get; set; }
    }
}
