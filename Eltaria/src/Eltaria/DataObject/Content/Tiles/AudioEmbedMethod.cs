/*
 * Two lowercase members; unknown is 0, so an unset value reads unknown.
 */
namespace Eltaria.DataObject.Content.Tiles
{
    public enum AudioEmbedMethod
    {
        unknown,
        mainaudio
    }
}
