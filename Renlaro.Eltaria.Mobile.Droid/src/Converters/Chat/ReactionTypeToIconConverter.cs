/*
 * Turns a chat reaction value into a drawable resource name for a MvvmCross binding, so a view
 * shows the icon matching a message reaction.
 */
using System;
using System.Globalization;
using Eltaria.DataObject.Chat;
using MvvmCross.Converters;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Chat
{
    /// <summary>
    /// Maps a reaction type to a drawable name; each value needs a matching drawable.
    /// </summary>
    public class ReactionTypeToIconConverter : MvxValueConverter<ChatMessageReactionTypeSdo, string>
    {
        /// <summary>
        /// The result depends only on value; targetType, parameter and culture are ignored.
        /// </summary>
        protected override string Convert(ChatMessageReactionTypeSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            // Each of the seven listed values has its own name, but Love and the default share
            // one, so an unknown value looks like Love.
            switch (value)
            {
                case ChatMessageReactionTypeSdo.Love:
                    return "ic_reaction_love";

                case ChatMessageReactionTypeSdo.Laugh:
                    return "ic_reaction_laugh";

                case ChatMessageReactionTypeSdo.Surprised:
                    return "ic_reaction_surprised";

                case ChatMessageReactionTypeSdo.Sad:
                    return "ic_reaction_sad";

                case ChatMessageReactionTypeSdo.Angry:
                    return "ic_reaction_angry";

                // Two-word reactions are joined without an underscore, giving
                // "ic_reaction_thumbsup".
                case ChatMessageReactionTypeSdo.ThumbsUp:
                    return "ic_reaction_thumbsup";

                case ChatMessageReactionTypeSdo.ThumbsDown:
                    return "ic_reaction_thumbsdown";

                // Any unrecognised reaction shows the love icon.
                default:
                    return "ic_reaction_love";
            }
        }
    }
}
