/*
 * Three statuses; Active is 0, so an unset rule reads Active.
 */
namespace Eltaria.DataObject.FilterRule;
public enum FilterRuleStatusSdo
{
  Active,
  Disable,
  Removed
}
