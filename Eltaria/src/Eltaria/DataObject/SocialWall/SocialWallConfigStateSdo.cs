/*
 * Values are explicit, 0 to 3, so they stay fixed if members move; Draft is 0, the value an unset
 * state holds.
 */
using System.ComponentModel;

namespace Eltaria.DataObject.SocialWall
{
    /// <summary>
    /// SocialWallConfig states values :
    /// Draft | Published | Removed | Preview
    /// </summary>
    public enum SocialWallConfigStateSdo
    {
        [Description("SocialWall Draft")]
        Draft = 0,

        [Description("SocialWall Published")]
        Published = 1,

        [Description("SocialWall Removed")]
        Removed = 2,

        [Description("SocialWall Preview")]
        Preview = 3
    }
}
