/*
 * Its single member, MessageIsEmpty, is 0 and also the unset value.
 */
namespace Eltaria.DataObject.Chat
{
    public enum ChatMessageCreationErrorCodeSdo
    {
        MessageIsEmpty,
    }
}
