/*
 * Four lowercase embed methods; embed is 0 and the default.
 */
namespace Eltaria.DataObject.Content.Tiles
{
    public enum VideoEmbedMethod
    {
        embed,
        sources,
        mainvideo,
        socembed
    }
}
