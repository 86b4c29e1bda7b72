using System.ComponentModel;

namespace Eltaria.DataObject.SocialWall
{
    /// <summary>
    /// SocialWallConfig SubTemplate values :
    /// Briravia | Slider | Lightff-default (empty value = LightFF)
    /// </summary>
    public enum SocialWallSubTemplate
    {
        /// <summary>
        /// Only Default has a Description. Per the type comment, an empty value means the default.
        /// </summary>
        [Description("SocialWall Subtemplate")]
        Default = 0,

        Briravia = 1,

        Slider = 2
    }
}
