/*
 * Opens the competition leaderboard for the post's match and returns a neutral result. MatchInfos
 * is cast directly to MatchFullSdo, so any other runtime type throws InvalidCastException, which
 * propagates to the caller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Exceptions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewers;

internal class MatchDetailViewer : PostDetailViewer
{
    public override async Task<MyContentPostResult> ShowDetail(PostDetailNavigation navigationParameters, Action<bool> isBusyNotifier, bool editable, CancellationToken ct, bool fromMyContents = false)
    {
        // Passes the match id; the CTA viewer opens the same screen with a null id.
        await ((IMvxNavigationService)NavigationService.Instance).Navigate<CompetitionLeaderboardViewModel, CompetitionLeaderboardViewModel.Navigation>
            (new CompetitionLeaderboardViewModel.Navigation(false,
                ((DataObject.Competition.MatchFullSdo)
                navigationParameters.PostMoblock.Post.MatchInfos).Match.MatchId));

        return new MyContentPostResult(navigationParameters.PostMoblock.Post.Id, MyContentPostActionResult.None);
    }
}
