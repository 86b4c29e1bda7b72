/*
 * One language version of a user poll: the question and its answers.
 */
namespace Eltaria.DataObject.Content.UserContent
{
    public class LocalizedUserPollCreationSdo : LocalizedBaseUserContentCreationSdo
    {
        public string Question { get; set; }
        public string[] Answers { get; set; }
    }
}
