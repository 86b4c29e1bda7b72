/*
 * Enumerates five channel kinds, including news, buzz and bookmarks.
 */
namespace Eltaria.Mobile.Core.Services.Channels
{
    public enum ChannelType
    {
        MyEltaria,
        News,
        Buzz,
        Channel,
        MyBookmarks
    }
}
