/*
 * Explicit values 0 to 4; RequiredChannelChoice is 0 and so the default.
 */
namespace Eltaria.DataObject.Company.CopSettings.Enums;
public enum UgcChannelChoiceOptionSdo
{
  RequiredChannelChoice = 0,
  OptionalChannelChoice = 1,
  NoChannelChoice = 2,
  RequiredOneChannelChoice = 3,
  OptionalOneChannelChoice = 4
}
