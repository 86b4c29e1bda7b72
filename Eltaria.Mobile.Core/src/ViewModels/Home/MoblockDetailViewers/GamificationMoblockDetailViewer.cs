/*
 * Detail viewer for gamification moblocks that opens nothing: it ignores its arguments and returns
 * a task completing with false.
 */
using System.Threading.Tasks;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Quests;
using System.Threading;
using Eltaria.Mobile.Common.Services;

#nullable enable

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockDetailViewers;

internal class GamificationMoblockDetailViewer : MoblockDetailViewer
{
    public override Task<bool> ShowDetail(MoblockViewModel moblockViewModel, CancellationToken ct)
    {
        return Task.Run(() => false);
    }
}
