/*
 * Three values, numbered by position: Name 0, LastEditDate 1, State 2.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Streams
{
    public enum StreamsListFieldSdo
    {
        Name, LastEditDate, State
    }
}
