/*
 * Limits on how many poll answers are allowed; Undefined is the default.
 */
namespace Eltaria.DataObject.Post.Poll
{
    public enum PollAnswerTypeSdo
    {
        Undefined,
        ExactNumber,
        MinNumber,
        MaxNumber,
        BetweenNumber,
        NoRestriction
    }
}
