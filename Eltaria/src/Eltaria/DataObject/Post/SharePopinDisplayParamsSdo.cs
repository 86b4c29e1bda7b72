/*
 * Holds the flags that control the share popin's display and decides whether the user gets a
 * choice in it.
 */
namespace Eltaria.DataObject.Post
{
    public class SharePopinDisplayParamsSdo
    {
        public bool PayoOn { get; set; }

        public bool PayoDisplayOn { get; set; }

        public bool HidePrev { get; set; }
        
        public bool PostHasUrl { get; set; }

        /// <summary>
        /// PayoOn and PostHasUrl are not checked; a choice exists only when PayoDisplayOn is true
        /// and HidePrev is false.
        /// </summary>
        public bool IsThereAnyChoice() => PayoDisplayOn && !HidePrev;

        /// <summary>
        /// With these defaults IsThereAnyChoice returns false; only PostHasUrl comes from the
        /// caller.
        /// </summary>
        static public SharePopinDisplayParamsSdo GetDefault(bool postHasUrl) => new SharePopinDisplayParamsSdo {
            // Payo off
            PayoOn = false,
            PayoDisplayOn = false,
            HidePrev = false,
            PostHasUrl = postHasUrl
        };
    }
}
