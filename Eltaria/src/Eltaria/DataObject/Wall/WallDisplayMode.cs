/*
 * Wall layout modes, from Original 0 to SocialNetworks 6.
 */
namespace Eltaria.DataObject.Wall
{
    public enum WallDisplayMode
    {
        Original = 0,
        Mobile = 1,
        Bricks = 2,
        Compact = 3,
        Cards = 4,
        Tiles = 5,
        SocialNetworks = 6
    }
}
