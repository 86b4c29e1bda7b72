using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;

namespace Eltaria.Mobile.Core.Extensions
{
    /// <summary>
    /// Each grouped record becomes one view model holding its type, last update date and count.
    /// Input order is kept.
    /// </summary>
    public static class GroupedChatMessageReactionsSdoExtensions
    {
        /// <summary>
        /// Convert the list of <see cref="GroupedChatMessageReactionsSdo"/> into a list of <see cref="ReactionViewModel"/>
        /// </summary>
        /// <param name="reactions">List of <see cref="GroupedChatMessageReactionsSdo"/> used to create the list of <see cref="ReactionViewModel"/></param>
        public static IEnumerable<ReactionViewModel> ToViewModels(this IEnumerable<GroupedChatMessageReactionsSdo> reactions)
        {
            // ToList creates all the view models now instead of on each enumeration.
            return reactions.Select(ToViewModel).ToList();
        }

        /// <summary>
        /// Convert a <see cref="GroupedChatMessageReactionsSdo"/> into a <see cref="ReactionViewModel"/>
        /// </summary>
        /// <param name="reaction"><see cref="GroupedChatMessageReactionsSdo"/> used to create the <see cref="ReactionViewModel"/></param>
        /// <remarks>All properties will be copied to the view model</remarks>
        public static ReactionViewModel ToViewModel(this GroupedChatMessageReactionsSdo reaction) => 
            new()
            {
                ReactionType = reaction.Type,
                UpdateDate = reaction.UpdateDate,
                Count = reaction.Count
            };
    }
}
