/*
 * Bundles the message chosen for copying with the kind of copy action to apply to it.
 */
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Chat.Models
{
    public class CopyActionParameters
    {
        public ChatDialogMessageViewModel SelectedMessage { get; set; }
        public CopyMessageActionType ActionType { get; set; }
    }
}
