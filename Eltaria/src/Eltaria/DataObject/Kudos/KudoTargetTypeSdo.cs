/*
 * Two target kinds; SelectedAudience is 0 and the default.
 */
namespace Eltaria.DataObject.Kudos;
public enum KudoTargetTypeSdo
{
  SelectedAudience,
  SelectedGroup,
}
