/*
 * One reaction on an external item, linking an actor id, an item id and a reaction type string.
 */
namespace Eltaria.DataObject.SocialNetwork.Like
{
    public class ExternalLikeSdo
    {
        public ExternalLikeSdo()
        {
        }

        public string Id { get; set; }
        public string ActorId { get; set; }
        public string ItemId { get; set; }
        public string ReactionType { get; set; }
    }
}
