/*
 * Carries a post id and its new date back to the list that opened the post, so the list can update
 * that row.
 */
using System;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results
{
    /// <summary>
    /// The post's publication was scheduled for another date.
    /// </summary>
    public class MyContentPostScheduledDateChangedResult : MyContentPostResult
    {
        /// <summary>
        /// The action is fixed to ScheduledDateChanged, so callers pass only the id and the date.
        /// </summary>
        public MyContentPostScheduledDateChangedResult(Guid postId, DateTime newScheduledDate)
            : base(postId, MyContentPostActionResult.ScheduledDateChanged)
        {
            NewScheduledDate = newScheduledDate;
        }

        public DateTime NewScheduledDate { get; set; }
    }
}
