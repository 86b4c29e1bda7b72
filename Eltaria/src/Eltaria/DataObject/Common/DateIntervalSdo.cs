/*
 * Four look-back intervals valued 0 to 3; LastDay is the default.
 */
namespace Eltaria.DataObject.Common;

public enum DateIntervalSdo
{
  LastDay,
  LastWeek,

  LastMonth,
  LastYear
}
