/*
 * Three room states; Disabled is 0, so an unset state reads Disabled.
 */
namespace Eltaria.DataObject.Chat
{
    public enum RoomStateSdo
    {
        Disabled,
        Active,
        Deleted,
    }
}
