/*
 * Carries what a slide show request needs: the show's identifier and an action, then the criteria
 * that shape the show, namely its name, creation time, channel, seconds per slide, post limit, and
 * colours and text.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Show
{
    using System;

    public class ShowRequest
    {
        public Guid ShowId { get; set; }
        public SlideShowAction Action { get; set; }

        //Slide show criterias
        public string Name { get; set; }
        public DateTime CreatedAt { get; set; }
        public Guid ChannelId { get; set; }
        public int SlideSeconds { get; set; }
        public int MaxPosts { get; set; }
        public string BackgroundColor { get; set; }
        public string ForegroundColor { get; set; }
        public string BottomBarBackgoundColor { get; set; }
        public string BottomBarForegroundColor { get; set; }
        public string BottomBarText { get; set; }
    }
}
