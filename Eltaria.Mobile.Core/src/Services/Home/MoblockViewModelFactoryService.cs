/*
 * Turns a moblock data object into its view model by choosing a factory from the moblock's type
 * and forwarding the channel id, loading parent and home-page flag to it. A shared instance is
 * created lazily under a lock, but the constructor is public, so other instances can also be
 * built. The factory table is fixed at construction. Unknown types are logged and return null, so
 * callers must handle a missing view model.
 */
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Home.Factories;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.Services.Home;

internal class MoblockViewModelFactoryService : ServiceBase
{
    private readonly IDictionary<MoblockTypeSdo, MoblockViewModelFactory> _factories;

    private static MoblockViewModelFactoryService _instance;
    public static MoblockViewModelFactoryService Instance
    {
        get
        {
            if (_instance == null)
            {
                // The second null check inside the lock stops two threads that both passed the
                // first check from creating two instances.
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new MoblockViewModelFactoryService();
                    }
                }
            }
            return _instance;
        }
    }

    public MoblockViewModelFactoryService()
    {
        // Only Gamification, Challenge and Channel are mapped, so any other moblock type gets the
        // null result below.
        _factories = new Dictionary<MoblockTypeSdo, MoblockViewModelFactory>
        {
            { MoblockTypeSdo.Gamification, new GamificationMoblockViewModelFactory() },
            { MoblockTypeSdo.Challenge, new ChallengeMoblockViewModelFactory() },
            { MoblockTypeSdo.Channel, new ChannelMoBlockViewModelFactory() }
        };
    }

    public MoblockViewModel CreateMoblockViewModel(
        MoblockSdo moblock,
        System.Guid channelId,
        IIsLoadingViewModel parent,
        bool isHomePage)
    {
        // Example: a Channel moblock resolves to ChannelMoBlockViewModelFactory, which is the only
        // factory here that keeps the channel id.
        if (_factories.TryGetValue(moblock.Type, out MoblockViewModelFactory factory))
        {
            return factory.CreateMoblockViewModel(moblock, channelId, parent, isHomePage);
        }

        AppLogger.Instance.TrackException(
            $"No factory registered for {moblock.Type}");
        // Callers get null instead of an exception, so each call site has to check for it.
        return null;
    }

    private static readonly object Instancelock = new object();
}
