/*
 * Channel list item for a pictured channel. The parameterized constructor keeps the channel and
 * copies its IsInMyEltaria into the item's bindable flag, so both start in agreement; the
 * parameterless constructor sets neither.
 */
using Eltaria.Mobile.Common.Models.Channels;
using Eltaria.Mobile.Core.ViewModels.Channels.Models;
using Eltaria.DataObject.Channel;

namespace Eltaria.Mobile.Core.ViewModels.Channels
{
    public class PicturedChannelItemViewModel : BaseChannelItemViewModel
    {
        public PicturedChannelItemViewModel()
            : base(ChannelItemViewModelType.PicturedChannel)
        { }

        public PicturedChannelItemViewModel(PicturedChannelSdo channel)
            : base(ChannelItemViewModelType.PicturedChannel)
        {
            Channel = channel;
            IsInMyEltaria = channel.IsInMyEltaria;
        }
    }
}
