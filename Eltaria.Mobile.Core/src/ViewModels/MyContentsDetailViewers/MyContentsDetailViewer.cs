/*
 * Base for viewers that show one content item's detail, given a cancellation token and an editable
 * flag, and return a post result.
 */
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

namespace Eltaria.Mobile.Core.ViewModels.MyContentsDetailViewers
{
    internal abstract class MyContentsDetailViewer
    {
        public abstract Task<MyContentPostResult> ShowDetail(CancellationToken ct, MyContentItemViewModel myContentsItem, bool editable);
    }
}
