/*
 * Channel kinds used for tracking; unlike ChannelType it adds Standard, None, Search and Category.
 */
namespace Eltaria.Mobile.Core.Services.Tracking
{
    public enum TrackingChannelType
    {
        Standard,
        MyEltaria,
        News,
        Buzz,
        None,
        Search,
        Category,
        MyBookmarks
    }
}
