/*
 * Four outcomes; Success is 0, so an unset value reads Success.
 */
namespace Eltaria.DataObject.GoogleDrive
{
    public enum GoogleRequestResponseType
    {
        Success,
        TokenDoesNotExist,
        TokenExpired,
        Unknown
    }
}
