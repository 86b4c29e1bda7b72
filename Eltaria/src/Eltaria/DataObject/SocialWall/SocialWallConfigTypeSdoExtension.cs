/*
 * Treats Widget, AuthWidget and PublicApiWidget as widget configuration types; any other value
 * returns false.
 */
using Eltaria.DataObject.SocialWall.Widget;

namespace Eltaria.DataObject.SocialWall
{
    public static class SocialWallConfigTypeSdoExtension
    {
        public static bool IsWidget(this SocialWallConfigTypeSdo swct)
        {
            return swct == SocialWallConfigTypeSdo.Widget || swct == SocialWallConfigTypeSdo.AuthWidget || swct == SocialWallConfigTypeSdo.PublicApiWidget;
        }
    }
}
