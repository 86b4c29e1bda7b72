/*
 * Numbered from 1, so the default value 0 names no member.
 */
namespace Eltaria.DataObject.Company.CopSettings.Enums;

public enum UgcCategoryChoiceOptionSdo
{
  Optional = 1,
  Hidden = 2
}
