/*
 * Builds a gamification moblock view model from the moblock data; the factory service uses this
 * for moblocks of type Gamification.
 */
using Eltaria.DataObject.Moblock;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Eltaria.Mobile.Core.Services.Home.Factories;

public class GamificationMoblockViewModelFactory : MoblockViewModelFactory
{
    public override MoblockViewModel CreateMoblockViewModel(MoblockSdo moblock, System.Guid channelId, IIsLoadingViewModel parent, bool isHomePage)
    {
        // Each call creates a new view model, and only the moblock is passed to it.
        return new GamificationMoblockViewModel(moblock);
    }
}
