/*
 * Handles a tap on join for a group chat dialog, and a tap on the group itself.
 */
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Chat;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models
{
	public interface IChatJoinGroupClickListener
	{
        void OnJoinGroupClicked(ChatDialogViewModel viewModel);
        void OnGroupClicked(ChatDialogViewModel viewModel);
    }
}
