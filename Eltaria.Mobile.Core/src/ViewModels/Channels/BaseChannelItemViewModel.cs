/*
 * Base view model for one entry in a channel list. It holds a kind tag, an optional channel and a
 * My Eltaria flag, and each setter raises a change notification through SetProperty. The read-only
 * display values are computed from the channel.
 */
#nullable enable

using MvvmCross.ViewModels;
using Eltaria.DataObject.Channel;

namespace Eltaria.Mobile.Core.ViewModels.Channels;

public abstract class BaseChannelItemViewModel : MvxViewModel
{
    private ChannelItemViewModelType _type;
    
    protected BaseChannelItemViewModel(ChannelItemViewModelType type)
    {
        Type = type;
    }

    public ChannelItemViewModelType Type
    {
        get => _type;
        set => SetProperty(ref _type, value);
    }
    
    private ChannelSdo? _channel;

    public ChannelSdo? Channel
    {
        get => _channel;
        set => SetProperty(ref _channel, value);
    }
    
    private bool _isInMyEltaria;
    public bool IsInMyEltaria
    {
        get => _isInMyEltaria;
        set => SetProperty(ref _isInMyEltaria, value);
    }
    
    /// <summary>
    /// These computed values fall back to false or an empty string while Channel is null.
    /// </summary>
    public bool IsForced => Channel?.IsForcedInMyNews ?? false;

    public string ChannelBackgroundColor => Channel?.ThumbnailBackgroundColor ?? string.Empty;

    public string ChannelImageUrl => Channel?.ChannelPictureUrl ?? string.Empty;

    public string ChannelTextColor => Channel?.LetterColor ?? string.Empty;
}
