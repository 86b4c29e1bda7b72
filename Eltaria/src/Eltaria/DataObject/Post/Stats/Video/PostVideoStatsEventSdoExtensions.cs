/*
 * The display name of a video stats event is just its enum member name.
 */
namespace Eltaria.DataObject.Post.Stats.Video
{
    public static class PostVideoStatsEventSdoExtensions
    {
        public static string DisplayName(this PostVideoStatsEventSdo evt)
        {
            return evt.ToString();
        }
    }
}
