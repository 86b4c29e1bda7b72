/*
 * Only Default is numbered explicitly; the rest follow it, from Lightff 1 to EventWallSlider 5.
 * Each Description equals its member name.
 */
using System.ComponentModel;

namespace Eltaria.DataObject.SocialWall
{
    /// <summary>
    /// SocialWallConfig template values :
    /// Lightff | Widget | Default | ...
    /// </summary>
    public enum SocialWallTemplate
    {
        /// <summary>
        /// Default template
        /// </summary>
        [Description("Default")]
        Default = 0,

        /// <summary>
        /// Inserting a member before EventWallSlider renumbers every later template.
        /// </summary>
        [Description("Lightff")]
        Lightff,

        [Description("LightffColonne")]
        LightffColonne,

        [Description("LightffIsotope")]
        LightffIsotope,
        
        [Description("Widget")]
        Widget,

        [Description("EventWallSlider")]
        EventWallSlider
    }
}
