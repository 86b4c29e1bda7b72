/*
 * Its sole provider is Giphy, which an unset value also equals.
 */
namespace Eltaria.DataObject.Gif
{
    public enum GifProviderSdo
    {
        Giphy,
    }
}
