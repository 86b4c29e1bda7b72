/*
 * Wall layout settings: the display modes users may choose from, the default mode, and the slider
 * style used for each mode.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Wall
{
    public class WallLayoutConfigSdo
    {
        /// <summary>
        /// A new config offers only Original until the list is replaced.
        /// </summary>
        public WallDisplayMode[] AvailableLayoutChoicesForUsers { get; set; } = new WallDisplayMode[] { WallDisplayMode.Original };

        public WallDisplayMode DefaultLayout { get; set; }

        /// <summary>
        /// Original has no slider, Compact and Cards put it in a tile, and Bricks, Tiles and
        /// SocialNetworks use a banner; replacing the dictionary drops any mode it leaves out.
        /// </summary>
        public Dictionary<WallDisplayMode, PostsSliderMode> SliderModes { get; set; } = new Dictionary<WallDisplayMode, PostsSliderMode>()
        {
            { WallDisplayMode.Original, PostsSliderMode.None },
            { WallDisplayMode.Bricks  , PostsSliderMode.Banner },
            { WallDisplayMode.Compact , PostsSliderMode.InTile },
            { WallDisplayMode.Cards   , PostsSliderMode.InTile },
            { WallDisplayMode.Tiles   , PostsSliderMode.Banner },
            { WallDisplayMode.SocialNetworks , PostsSliderMode.Banner },
        };


    }
}
