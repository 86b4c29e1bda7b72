/*
 * Two contexts; Post is 0 and therefore the default.
 */
namespace Eltaria.DataObject.FilterRule;
public enum FilterRuleContextSdo
{
  Post,
  User,
}
