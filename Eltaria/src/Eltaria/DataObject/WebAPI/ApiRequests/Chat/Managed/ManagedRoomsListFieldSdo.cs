/*
 * Four values, numbered 0 to 3 implicitly; reordering them changes their numbers.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat.Managed
{
    public enum ManagedRoomsListFieldSdo
    {
        Name,
        Audience,
        LastEditionDate,
        State
    }
}
