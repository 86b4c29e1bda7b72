/*
 * Ten reaction kinds valued 0 to 9; Love is the default.
 */
namespace Eltaria.DataObject.Chat;
public enum ChatMessageReactionTypeSdo
{
  Love,
  Laugh,
  Surprised,
  Sad,
  Angry,
  ThumbsUp,
  ThumbsDown,
  Confused,
  Interested,
  NeedMoreInfo
}
