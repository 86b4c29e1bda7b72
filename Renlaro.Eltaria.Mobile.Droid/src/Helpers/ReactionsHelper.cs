/*
 * Maps each post and comment reaction kind to its icon drawable, as an extension method on the
 * reaction type.
 */
using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public static class ReactionsHelper
    {
        /// <summary>
        /// The drawable of each post and comment reaction, the same the reaction pickers show; an
        /// unknown type gives int.MinValue.
        /// </summary>
        public static int GetReactionIcon(this PostAndCommentReactionTypeSdo reactionType)
        {
            // These seven kinds use the same drawables as the _drawables table in
            // AvailableCustomReactionView, so changing an icon here means changing it there too.
            switch (reactionType)
            {
                case PostAndCommentReactionTypeSdo.Love:
                    return Resource.Drawable.ic_reaction_love;
                case PostAndCommentReactionTypeSdo.Laugh:
                    return Resource.Drawable.ic_reaction_laugh;
                case PostAndCommentReactionTypeSdo.Surprised:
                    return Resource.Drawable.ic_reaction_surprised;
                case PostAndCommentReactionTypeSdo.Sad:
                    return Resource.Drawable.ic_reaction_sad;
                case PostAndCommentReactionTypeSdo.ClappingHands:
                    return Resource.Drawable.ic_reaction_clapping;
                case PostAndCommentReactionTypeSdo.ThumbsUp:
                    return Resource.Drawable.ic_reaction_thumbs_up;
                case PostAndCommentReactionTypeSdo.ThinkingFace:
                    return Resource.Drawable.ic_reaction_thinking_face;
                default:
                    // Any value outside the seven cases, such as one cast from an unlisted number,
                    // gives int.MinValue, which a caller can test for before using the result as a
                    // drawable.
                    return int.MinValue;
            }
        }
    }
}
