/*
 * Builds a challenge moblock view model from the moblock data alone; the factory service uses this
 * for moblocks of type Challenge.
 */
using Eltaria.DataObject.Moblock;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Eltaria.Mobile.Core.Services.Home.Factories;

public class ChallengeMoblockViewModelFactory : MoblockViewModelFactory
{
    public override MoblockViewModel CreateMoblockViewModel(MoblockSdo moblock,
         System.Guid channelId, IIsLoadingViewModel parent,
         bool isHomePage)
    {
        // Only the moblock is handed over, and each call returns a new instance.
        return new ChallengeMoblockViewModel(moblock);
    }
}
