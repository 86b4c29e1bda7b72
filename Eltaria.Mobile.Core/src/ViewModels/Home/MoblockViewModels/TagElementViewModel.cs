/*
 * Represents one tag that is either a category or a channel. Each constructor sets IsCategory and
 * IsChannel to opposite values and copies the name. The channel constructor also takes the letter
 * and background color. A null argument throws when its Name is read.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Common.Resources;

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

public class TagElementViewModel : MvxViewModel
{
    /// <summary>
    /// Stays '\0' unless the channel is a ColoredChannelSdo.
    /// </summary>
    private char _channelLetter;

    public char ChannelLetter
    {
        get => _channelLetter;
        set => SetProperty(ref _channelLetter, value);
    }
    
    /// <summary>
    /// Derived from Channel on each read and raises no notification of its own; it is empty for
    /// category tags or channels without a letter color.
    /// </summary>
    public string ChannelTextColor => Channel?.LetterColor ?? string.Empty;

    /// <summary>
    /// Null for category tags, since only the channel constructor sets it.
    /// </summary>
    private string _channelColor;

    public string ChannelColor
    {
        get => _channelColor;
        set => SetProperty(ref _channelColor, value);
    }

    private string _name;

    public string Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }
    
    private bool _isCategory;

    public bool IsCategory
    {
        get => _isCategory;
        set => SetProperty(ref _isCategory, value);
    }
    
    private bool _isChannel;

    public bool IsChannel
    {
        get => _isChannel;
        set => SetProperty(ref _isChannel, value);
    }

    private CategoryLightSdo _category;

    public CategoryLightSdo Category
    {
        get => _category;
        set => SetProperty(ref _category, value);
    }
    
    private ChannelSdo _channel;

    public ChannelSdo Channel
    {
        get => _channel;
        set => SetProperty(ref _channel, value);
    }
    

    public TagElementViewModel(CategoryLightSdo category)
    {
        IsCategory = true;
        IsChannel = false;
        
        Category = category;
        Name = category.Name;
    }

    public TagElementViewModel(ChannelSdo channel)
    {
        IsCategory = false;
        IsChannel = true;
        
        Channel = channel;
        Name = channel.Name;
        
        if (channel is ColoredChannelSdo coloredChannel)
        {
            ChannelLetter = coloredChannel.FirstLetter;
        }
        ChannelColor = channel.ThumbnailBackgroundColor;
    }
}
