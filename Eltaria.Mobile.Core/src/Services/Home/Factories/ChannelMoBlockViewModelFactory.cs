/*
 * Builds a channel moblock view model from the moblock and its channel id; the factory service
 * uses this for moblocks of type Channel.
 */
using Eltaria.DataObject.Moblock;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Eltaria.Mobile.Core.Services.Home.Factories;

public class ChannelMoBlockViewModelFactory : MoblockViewModelFactory
{
    public override MoblockViewModel CreateMoblockViewModel(MoblockSdo moblock,
         System.Guid channelId, IIsLoadingViewModel parent,
         bool isHomePage)
    {
        // Unlike the challenge and gamification factories, this one passes the channel id on to
        // the view model.
        return new ChannelMoBlockViewModel(moblock, channelId);
    }
}
