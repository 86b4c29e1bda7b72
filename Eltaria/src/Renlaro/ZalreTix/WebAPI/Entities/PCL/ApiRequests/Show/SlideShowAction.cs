/*
 * Slideshow control commands, numbered 0 (Start) through 5 (Prev).
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Show
{
    public enum SlideShowAction
    {
        Start, Play, Pause, Stop, Next, Prev
    }
}
