/*
 * Opens the challenge detail screen for challenge moblocks. Any other moblock type is logged and
 * answered with false.
 */
using System.Threading.Tasks;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

using System.Threading;
using Eltaria.Mobile.Common.Services;

#nullable enable

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockDetailViewers;

internal class ChallengeMoblockDetailViewer : MoblockDetailViewer
{
    public override Task<bool> ShowDetail(MoblockViewModel moblockViewModel, CancellationToken ct)
    {
        if (moblockViewModel is ChallengeMoblockViewModel challengeMoblockViewModel)
        {
            // Only the id is passed; with an empty serialized challenge, the detail screen has no
            // preloaded data.
            return NavigationService.Instance.Navigate<ChallengeDetailViewModel, ChallengeDetailViewModel.Navigation>(new ChallengeDetailViewModel.Navigation()
            {
                ChallengeId = challengeMoblockViewModel.ChallengeId,
                SerializedChallenge = string.Empty
            });
        
        }
        // On a wrong type, the mismatch is logged and the task completes with false without
        // navigating.
        AppLogger.Instance.TrackException($"{GetType().Name} can only treat object of type {typeof(ChallengeMoblockViewModel).Name}");
        return Task.Run(() => false);
    }
}
