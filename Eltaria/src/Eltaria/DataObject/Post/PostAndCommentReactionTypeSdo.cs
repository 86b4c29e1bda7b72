/*
 * Reactions on posts and comments, explicitly numbered 0 to 6.
 */
namespace Eltaria.DataObject.Post
{
    public enum PostAndCommentReactionTypeSdo
    {
        Love = 0,
        Laugh = 1,
        Surprised = 2,
        Sad = 3,
        ClappingHands = 4,
        ThumbsUp = 5,
        ThinkingFace = 6
    }
}
