/*
 * Four room kinds numbered 0 to 3; OneToOne is the default.
 */
namespace Eltaria.DataObject.Chat;
public enum RoomConversationTypeSdo
{
  OneToOne,
  Group,
  Managed,
  CompetitionRoom
}
