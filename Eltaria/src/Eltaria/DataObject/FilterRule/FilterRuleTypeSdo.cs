/*
 * Values are explicit, not positional: MustRead is 11 though it is listed before GroupMatch at 7;
 * 14 is the next free value.
 */
namespace Eltaria.DataObject.FilterRule;
public enum FilterRuleTypeSdo
{
  ContainChannels = 0,
  ContainCategories = 1,
  ContainKeywords = 2,
  IsPostSocType = 3,
  IsFromNetwork = 4,
  IsOfficial = 5,
  IsCampaign = 6,
  MustRead = 11,
  ContainSocialAccounts = 12,
  ContainInternalTags = 13,
  GroupMatch = 7,
  Or = 8,
  And = 9,
  Scope = 10
}
