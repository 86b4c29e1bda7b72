/*
 * Base for a per-network viewer that shows a social publication from its publish detail, state and
 * post id and returns a post result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

namespace Eltaria.Mobile.Core.ViewModels.MyContentsDetailViewers
{
    internal abstract class UserPublishingContentDetailViewer
    {
        public abstract Task<MyContentPostResult> ShowDetail(CancellationToken ct, PostSocPublishDetailSdo publishDetail, PostSocStateSdo state, Guid postId);
    }
}
