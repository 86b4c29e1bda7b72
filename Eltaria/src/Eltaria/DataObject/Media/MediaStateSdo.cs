/*
 * Five states; Temp is 0, so an unset media state reads Temp.
 */
namespace Eltaria.DataObject.Media
{
    public enum MediaStateSdo
    {
        Temp,
        Published,
        Waiting,
        Error,
        Removed
    }
}
