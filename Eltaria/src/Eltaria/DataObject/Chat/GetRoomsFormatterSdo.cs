/*
 * Two room-list formats; Standard is 0 and the default value.
 */
namespace Eltaria.DataObject.Chat
{
    public enum GetRoomsFormatterSdo
    {
        Standard,
        Light
    }
}
