using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Social
{
    /// <summary>
    /// The 4 ways to post : NOW	SCHEDULED CANCELED or ADD TO QUEUE if the far from the paradoxical  ;)
    /// </summary>
    public enum PostShareModeSdo
    {
        /// <summary>
        /// Share to sa ASAP
        /// </summary>
        [Display(Name = "PostShareModeSdo_Now")]
        NOW, // synchrone need to search for socialnetwork datas (like facebook wallid before erreturn the social_item_url)        

        /// <summary>
        /// Share now or later
        /// </summary>
        [Display(Name = "PostShareModeSdo_Scheduled")]
        SCHEDULED,

        /// <summary>
        /// Cancel an existing sharing job
        /// </summary>
        [Display(Name = "PostShareModeSdo_ScheduleCanceled")]
        SCHEDULE_CANCELED,

        /// <summary>
        /// Send to sa queued for shareback
        /// </summary>
        [Display(Name = "PostShareModeSdo_AdToQueue")]
        ADD_TO_QUEUE
    }
}
