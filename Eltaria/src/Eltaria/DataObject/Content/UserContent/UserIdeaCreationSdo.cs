/*
 * Creation request for a user idea, fixed to the Idea kind, with one text per language.
 */
namespace Eltaria.DataObject.Content.UserContent
{
    public class UserIdeaCreationSdo : BaseUserContentCreationSdo
    {
        public UserIdeaCreationSdo() : base(UserContentCreationDiscriminatorSdo.Idea)
        { }
        public LocalizedUserIdeaCreationSdo[] Contents { get; set; }
    }
}
