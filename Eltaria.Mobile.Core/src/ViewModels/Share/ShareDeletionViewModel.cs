/*
 * Confirmation modal over a share screen. Both buttons close it by publishing a CloseModalMessage
 * for the parent, and only confirming then runs the parent's ConfirmDeleteScheduleCommand, so the
 * deletion itself stays in the parent.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Share.Base;

namespace Eltaria.Mobile.Core.ViewModels.Share
{
    /// <summary>
    /// Asks to confirm the deletion of a scheduled share; confirming runs the share screen's
    /// ConfirmDeleteScheduleCommand.
    /// </summary>
    public class ShareDeletionViewModel : BaseViewModel
    {
        public ShareDeletionViewModel(ICustomizeShareViewModel parent)
        {
            Parent = parent;
        }

        public ICustomizeShareViewModel Parent { get; }

        public IMvxAsyncCommand ConfirmDeletionCommand => new MvxAsyncCommand(DoConfirmDeletion);

        public IMvxCommand CancelCommand => new MvxCommand(() => EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(Parent), false));

        private Task DoConfirmDeletion()
        {
            // The modal is closed before the delete command starts, so it is already gone while
            // the deletion runs.
            EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(Parent), false);
            // The command's task is returned, so whoever runs ConfirmDeletionCommand waits for the
            // deletion.
            return Parent.ConfirmDeleteScheduleCommand.ExecuteAsync();
        }
    }
}
