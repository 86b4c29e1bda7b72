/*
 * Three room encryption levels; ClearText is 0 and the default.
 */
namespace Eltaria.DataObject.Chat
{
    public enum RoomEncryptionTypeSdo
    {
        ClearText,
        EndToEndEncrypted,
        EndToEndEncryptedReinforced,
    }
}
