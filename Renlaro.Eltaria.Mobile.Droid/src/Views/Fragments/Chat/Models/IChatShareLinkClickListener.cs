/*
 * Declares five click callbacks for a chat share list: send on a dialog or user row, a user image
 * by Guid, the search bar, and a dialog row.
 */
using System;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models
{
    public interface IChatShareLinkClickListener
    {
        void OnDialogSendButtonClicked(ChatShareDialogItemViewModel room);
        void OnUserSendButtonClicked(ChatShareUserItemViewModel user);
        void OnUserImageClicked(Guid userId);
        void OnSearchBarClicked();
        void OnDialogClicked(ChatShareDialogItemViewModel room);
    }
}
