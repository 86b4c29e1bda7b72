using Eltaria.DataObject.Channel;

namespace Eltaria.Mobile.Core.ViewModels.Channels;

public class ColoredChannelItemViewModel : BaseChannelItemViewModel
{
    private ColoredChannelSdo? _coloredChannel;

    public ColoredChannelSdo? ColoredChannel
    {
        get => _coloredChannel;
        set => SetProperty(ref _coloredChannel, value);
    }
    
    /// <summary>
    /// Channel and ColoredChannel point to the same object, so both the base display properties and
    /// the colored bindings use it. IsInMyEltaria is copied once and does not follow later changes
    /// on the channel.
    /// </summary>
    public ColoredChannelItemViewModel(ColoredChannelSdo channel) : base(ChannelItemViewModelType.ColoredChannel)
    {
        this.Channel = channel;
        
        this.ColoredChannel = channel;

        this.IsInMyEltaria = channel.IsInMyEltaria;
    }
}
