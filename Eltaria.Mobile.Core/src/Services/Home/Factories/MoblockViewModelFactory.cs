/*
 * Declares the one creation call that each moblock factory overrides; the factory service picks a
 * subclass by moblock type and forwards all four arguments to it.
 */
using Eltaria.DataObject.Moblock;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Eltaria.Mobile.Core.Services.Home.Factories;

public abstract class MoblockViewModelFactory
{
    public abstract MoblockViewModel CreateMoblockViewModel(
        MoblockSdo moblock,
        System.Guid channelId,
        IIsLoadingViewModel parent,
        bool isHomePage);
}
