/*
 * Four deletion kinds, numbered 0 to 3 in order; Creator is the default.
 */
namespace Eltaria.DataObject.Chat;

public enum ChatMessageDeletionTypeSdo
{
  Creator,
  RoomAdmin,
  PlatformAdmin,
  DeletedByContributor
}
