/*
 * Kinds of natively hosted media: Video is 0, Music is 1.
 */
namespace Eltaria.DataObject.MediaPlayers
{
    public enum NativeMediaTypeSdo
    {
        Video,
        Music
    }
}
