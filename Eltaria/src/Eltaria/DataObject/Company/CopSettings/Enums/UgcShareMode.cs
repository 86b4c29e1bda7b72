/*
 * Four share modes; ShareIsEditableDefaultIsOn is 0 and the default.
 */
namespace Eltaria.DataObject.Company.CopSettings.Enums;
public enum UgcShareMode
{
  ShareIsEditableDefaultIsOn,
  ShareIsEditableDefaultIsOff,
  ShareIsAlwaysOn,
  ShareIsAlwaysOff
}
