/*
 * Eleven chat object kinds numbered from 0; None is the default and HasStoppedTyping is 10.
 */
namespace Eltaria.DataObject.Chat;

public enum ChatMessageObjectType
{
    None,
    System,
    Message,
    Refused,
    List,
    Deleted,
    Confirmed,
    ReactionCreated,
    ReactionDeleted,
    IsTyping,
    HasStoppedTyping,
}
