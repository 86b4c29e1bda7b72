/*
 * Three message encryption kinds; an unset value reads as ClearText, which is 0.
 */
namespace Eltaria.DataObject.Chat
{
    public enum ChatMessageEncryptionTypeSdo
    {
        ClearText,
        EncryptedWithHandshake,
        Encrypted,
    }
}
