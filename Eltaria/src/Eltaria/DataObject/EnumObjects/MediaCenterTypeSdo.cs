/*
 * Six lowercase kinds; video is 0 and unknow comes last at 5.
 */
namespace Eltaria.DataObject.EnumObjects
{
    public enum MediaCenterTypeSdo
    {
        video,
        document,
        article,
        picture,
        audio,
        unknow
    }
}
