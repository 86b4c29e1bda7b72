/*
 * Opens the detail screen for a moblock view model by choosing a detail viewer from the view
 * model's type. One lazily created shared instance holds a fixed table of three viewers, built in
 * the constructor. ShowDetail looks up the type, then either awaits that viewer's result or logs
 * the miss and returns false.
 */
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.Home;

public class MoblockDetailService : ServiceBase
{
    /// <summary>
    /// Filled once in the constructor and only read after that.
    /// </summary>
    private readonly IDictionary<MoblockViewModelType, MoblockDetailViewer> _moblockDetailViewers;

    private static MoblockDetailService _instance;
    public static MoblockDetailService Instance
    {
        get
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two racing threads from each building one.
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new MoblockDetailService();
                    }
                }
            }
            return _instance;
        }
    }

    internal MoblockDetailService()
    {
        // Only Gamification, Challenge and Post have a viewer, so ShowDetail returns false for any
        // other view-model type.
        _moblockDetailViewers =
                new Dictionary<MoblockViewModelType, MoblockDetailViewer>
                {
                    { MoblockViewModelType.Gamification, new GamificationMoblockDetailViewer() },
                    { MoblockViewModelType.Challenge, new ChallengeMoblockDetailViewer() },
                    { MoblockViewModelType.Post, new PostMoblockDetailViewer() }
                };
    }

    public async Task<bool> ShowDetail(MoblockViewModel moblockViewModel, System.Threading.CancellationToken ct)
    {
        // Example: a view model whose type is Post goes to PostMoblockDetailViewer, and that
        // viewer's boolean becomes the result.
        if (_moblockDetailViewers.TryGetValue(moblockViewModel.ViewModelType, out var viewer))
        {
            return await viewer.ShowDetail(moblockViewModel, ct);
        }

        // A missing viewer is logged with the view model's class name instead of being thrown, so
        // callers only see false.
        AppLogger.Instance.TrackException(
            $"Cannot find a MoblockDetailViewer for {moblockViewModel.GetType().Name}");
        return false;
    }

    private static readonly object Instancelock = new object();
}
