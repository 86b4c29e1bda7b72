/*
 * One language version of a user idea, holding the idea text.
 */
namespace Eltaria.DataObject.Content.UserContent
{
    public class LocalizedUserIdeaCreationSdo : LocalizedBaseUserContentCreationSdo
    {
        public string Idea { get; set; }
    }
}
