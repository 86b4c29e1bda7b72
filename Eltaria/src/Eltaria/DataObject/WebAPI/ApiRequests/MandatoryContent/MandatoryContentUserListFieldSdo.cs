/*
 * Two values, numbered by position: Name is 0 and HasRead is 1.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.MandatoryContent
{
    public enum MandatoryContentUserListFieldSdo
    {
        Name,
        HasRead,
    }
}
