using System;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results
{
    /// <summary>
    /// The post left the user's contents: removed or archived, as the action tells.
    /// </summary>
    public class MyContentPostRemovedResult : MyContentPostResult
    {
        public MyContentPostRemovedResult(Guid postId, MyContentPostActionResult action)
            : base(postId, action)
        {
        }
    }
}
