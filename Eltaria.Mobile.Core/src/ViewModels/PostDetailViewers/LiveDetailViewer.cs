/*
 * Opens the live detail screen with the post's LiveInfos, or skips navigation when there are none.
 * Both paths return a neutral result for the post. navigationParameters, PostMoblock and Post are
 * dereferenced without checks, so they must be non-null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Eltaria.Mobile.Core.Services.Exceptions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.Mobile.Core.CrossPlugins;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewers;


// Post Live
internal class LiveDetailViewer : PostDetailViewer
{
    public override async Task<MyContentPostResult> ShowDetail(PostDetailNavigation navigationParameters, Action<bool> isBusyNotifier, bool editable, CancellationToken ct, bool fromMyContents = false)
    {
        if (navigationParameters.PostMoblock.Post.LiveInfos == null)
        {
            return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id, MyContentPostActionResult.None);
        }

        // Awaits the navigation call before reporting the neutral result.
        await ((IMvxNavigationService)NavigationService.Instance).Navigate<LiveDetailViewModel, LiveDetailViewModel.Navigation>(new LiveDetailViewModel.Navigation(navigationParameters.PostMoblock.Post.LiveInfos));

        return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id, MyContentPostActionResult.None);
    }
}
