/*
 * Result stating that the post with the given id was published; the action kind is fixed to
 * MyContentPostActionResult.Published.
 */
using System;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results
{
    /// <summary>
    /// The post was published.
    /// </summary>
    public class MyContentPostPublishedResult : MyContentPostResult
    {
        public MyContentPostPublishedResult(Guid postId)
            : base(postId, MyContentPostActionResult.Published)
        {
        }
    }
}
