/*
 * Holds the minimum width and height, an optional intermediate minimum width and a maximum weight
 * for media.
 */
namespace Eltaria.DataObject.Media
{
    public class MediaLimitSdo
    {
        public int MinWidth { get; set; }
        public int? IntermediateMinWidth { get; set; }
        public int MinHeight { get; set; }
        public long MaxWeight { get; set; }
    }
}
