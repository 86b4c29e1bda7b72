/*
 * Display kinds of an item in a channel list, including a show-more button.
 */
namespace Eltaria.Mobile.Core.ViewModels.Channels
{
    public enum ChannelItemViewModelType
    {
        ColoredChannel,
        PicturedChannel,
        ShowMoreButton,
        Customisable,
        Sponso,
        Preselected
    }
}
