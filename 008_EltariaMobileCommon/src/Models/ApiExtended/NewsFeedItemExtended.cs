using Eltaria.DataObject.NewsFeed;

namespace Eltaria.Mobile.Common.Models.ApiExtended
{
    /// <summary>
    /// A newsfeed item as the web API returns it.
    /// </summary>
    public class NewsFeedItemExtended : NewsFeedItemSdo
    {
    }
}
