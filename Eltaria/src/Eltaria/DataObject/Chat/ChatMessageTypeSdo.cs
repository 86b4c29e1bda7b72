/*
 * Five chat message types; UserMessage is 0 and System is 4.
 */
namespace Eltaria.DataObject.Chat;

public enum ChatMessageTypeSdo
{
  UserMessage,
  CustomMessage,
  UserJoin,
  UserLeave,
  System
}
