/*
 * Four room filters; All is 0, so an unset filter reads All.
 */
namespace Eltaria.DataObject.Chat;
public enum RoomFilterSdo
{
  All,
  ClearTextOnly,
  EncryptedOnly,
  OnlyMine
}
