/*
 * Columns of the scheduled-post list, each labelled through a DataAnnotations Display name; values
 * follow position, from Comment 0 to TargetedAccount 7.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.PostScheduled
{
    public enum PostSchedulingListFieldSdo
    {
        [Display(Name = "Comment")]
        Comment,

        [Display(Name = "Created_at")]
        CreatedAt,

        /// <summary>
        /// The Display name PostAsMyOwn differs from the member name IsPostAsYourOwn, so a lookup
        /// by label will not find the member name.
        /// </summary>
        [Display(Name = "PostAsMyOwn")]
        IsPostAsYourOwn,

        [Display(Name = "Scheduled_for")]
        ScheduledFor,

        [Display(Name = "PostScheduled_status")]
        ScheduledState,

        [Display(Name = "Social_network_name")]
        SocialNetworkName,

        [Display(Name = "Updated_at")]
        UpdatedAt,

        [Display(Name = "TargetedAccount")]
        TargetedAccount
    }
}
