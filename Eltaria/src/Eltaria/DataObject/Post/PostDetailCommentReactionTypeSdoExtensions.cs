/*
 * Maps each reaction type to a single emoji string for display.
 */
using Eltaria.DataObject.Social;

namespace Eltaria.DataObject.Post
{
    public static class PostDetailCommentReactionTypeSdoExtensions
    {
        /// <summary>
        /// Seven reaction values have an emoji. Any other value falls to the default branch and
        /// gets an empty string rather than an exception, so callers must handle that empty case.
        /// </summary>
        public static string GetCorrespondingEmoji(this PostAndCommentReactionTypeSdo type)
        {
            switch (type)
            {
                case PostAndCommentReactionTypeSdo.Love:
                    return "❤️";
                case PostAndCommentReactionTypeSdo.Laugh:
                    return "😀";
                case PostAndCommentReactionTypeSdo.Surprised:
                    return "😲";
                case PostAndCommentReactionTypeSdo.Sad:
                    return "😢";
                case PostAndCommentReactionTypeSdo.ClappingHands:
                    return "👏";
                case PostAndCommentReactionTypeSdo.ThumbsUp:
                    return "👍";
                case PostAndCommentReactionTypeSdo.ThinkingFace:
                    return "🤔";
                default:
                    // The result is an empty string, not null, so callers can concatenate it
                    // without a null check.
                    return string.Empty;
            }
        }
    }
}
