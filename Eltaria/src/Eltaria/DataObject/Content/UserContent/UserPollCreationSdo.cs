/*
 * Creation request for a user poll, fixed to the Poll kind. It holds the choice type, two
 * allowed-answer counts, and the question and answers for each language.
 */
namespace Eltaria.DataObject.Content.UserContent
{
    public class UserPollCreationSdo : BaseUserContentCreationSdo
    {
        public UserPollCreationSdo() : base(UserContentCreationDiscriminatorSdo.Poll)
        { }

        public PollAnswerChoiceTypeSdo ChoiceType { get; set; }

        public int AuthorizedAnswersNumber { get; set; }
        public int AuthorizedAnswersNumberSecondary { get; set; }

        public LocalizedUserPollCreationSdo[] Contents { get; set; }
    }
}
