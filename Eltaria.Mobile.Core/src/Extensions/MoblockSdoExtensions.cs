/*
 * Creates a moblock view model by delegating to the factory service singleton, which receives the
 * moblock, channel id, loading parent and home-page flag unchanged.
 */
using Eltaria.DataObject.Moblock;
using Eltaria.Mobile.Core.Services.Home;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using System;

namespace Eltaria.Mobile.Core.Extensions;

public static class MoblockSdoExtensions
{
    public static MoblockViewModel ToViewModel(this MoblockSdo moblock, Guid channelId, IIsLoadingViewModel parent, bool isHomePage)
    {
        return MoblockViewModelFactoryService.Instance.CreateMoblockViewModel(moblock, channelId, parent, isHomePage);
    }
}
