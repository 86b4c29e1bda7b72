/*
 * Builds a post detail navigation from a my-contents item and awaits the post detail service,
 * returning the MyContentPostResult it gives. The item's post becomes both the post moblock,
 * tagged with MyContentItemViewModel as its source type, and the bookmark infos. The item's review
 * fields go along as publication infos.
 */
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

namespace Eltaria.Mobile.Core.ViewModels.MyContentsDetailViewers
{
    /// <summary>
    /// Opens the item as a regular post detail, with its reason, state, last state author and
    /// display date passed along as publication infos.
    /// </summary>
    internal class EltariaContentDetailViewer : MyContentsDetailViewer
    {
        /// <summary>
        /// Sealed, so viewers derived from this one cannot change how the detail opens.
        /// </summary>
        public sealed override async Task<MyContentPostResult> ShowDetail(CancellationToken ct, MyContentItemViewModel myContentsItem, bool editable)
        {
            var publicationInfos = PublicationInfos.Create(myContentsItem.Reason,
                myContentsItem.State,
                myContentsItem.LastStateAuthor,
                myContentsItem.DisplayDate);

            // The busy callback is empty, so any busy changes the detail service reports are
            // ignored here. The editable flag and the cancellation token are passed through
            // unchanged.
            return await PostDetailService.Instance.ShowDetail(
                PostDetailNavigation.Create(
                    postMoblock: myContentsItem.Post.ToPostMoblockViewModel(
                        null, typeof(MyContentItemViewModel)),
                    bookmarkInfos: new BookmarkViewModel(myContentsItem.Post),
                    publicationInfos: publicationInfos),
                isBusy =>
                {
                },
                editable,
                ct,
                true,
                true);
        }
    }
}
