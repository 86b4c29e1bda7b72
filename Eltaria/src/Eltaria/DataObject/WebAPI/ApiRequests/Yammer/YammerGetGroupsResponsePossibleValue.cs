/*
 * Two values: Ok is 0 and so the default, and InvalidToken is 1.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Yammer
{
    public enum YammerGetGroupsResponsePossibleValue
    {
        Ok, InvalidToken
    }
}
