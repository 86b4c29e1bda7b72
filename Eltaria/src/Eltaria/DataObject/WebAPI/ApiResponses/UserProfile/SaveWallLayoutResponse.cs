/*
 * Response after saving a wall layout. DisplayMode is nullable so it can be absent, while
 * SliderMode always holds an enum value and defaults to the enum's zero value.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Wall;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserProfile
{
    public class SaveWallLayoutResponse : ControllerResponsePcl
    {
        public WallDisplayMode? DisplayMode { get; set; }

        public PostsSliderMode SliderMode { get; set; }
    }
}
