/*
 * Kinds of entry in a user request's history, starting with StateChanged 0.
 */
namespace Eltaria.DataObject.UserRequest
{
    public enum HistoryEntryTypeSdo
    {
        StateChanged = 0,
        NewMessage = 1,
        ManagerChanged = 2,
        NewComment = 3,
        Submitted = 4
    }
}
