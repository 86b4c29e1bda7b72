/*
 * Seven notification consent modes valued 0 to 6; the first is the default.
 */
namespace Eltaria.DataObject.Company.Enumerations;

public enum OptInNotificationsTypeSdo
{
  OptOutPassifWithNotification,
  OptOutPassif,
  OptInActif,
  OptInPassif,
  OptOutForced,
  KnownMessage,
  UnknownMessage
}
