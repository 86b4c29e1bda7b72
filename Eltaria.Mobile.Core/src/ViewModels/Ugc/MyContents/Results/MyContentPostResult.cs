using System;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results
{
    /// <summary>
    /// What became of a post once its detail screen closes, so the list that opened it can
    /// remove or refresh it.
    /// </summary>
    public class MyContentPostResult
    {
        public MyContentPostResult(Guid postId, MyContentPostActionResult action)
        {
            PostId = postId;
            Action = action;
        }

        public Guid PostId { get; set; }

        public MyContentPostActionResult Action { get; set; }

        /// <summary>
        /// Set when the post was read to the end, so it leaves the must-read list.
        /// </summary>
        public bool ShouldClearMustRead { get; set; }
    }
}
