/*
 * Four choice modes; Exactly is 0 and the default, and Between is 3.
 */
namespace Eltaria.DataObject.Content;
public enum PollAnswerChoiceTypeSdo
{
  Exactly,
  AtMost,
  AtLeast,
  Between
}
