using MvvmCross.Commands;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.ViewModels.Share.Base;

namespace Eltaria.Mobile.Core.ViewModels.Share
{
    /// <summary>
    /// Popup offered for a share already scheduled: post it now, change its date, save the changes
    /// (when there are any to save) or delete it. Each choice runs the share screen's command.
    /// </summary>
    public class ScheduledShareNextStepsChooserViewModel : ShareNextStepsChooserBaseViewModel
    {
        public ScheduledShareNextStepsChooserViewModel(ICustomizeShareViewModel parent, SocialNetworkNameSdo targetNetwork, SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn, bool shouldDisplaySaveButton)
            : base(parent, targetNetwork, sourceNetwork, isPostAsYourOwn)
        {
            ShouldDisplaySaveButton = shouldDisplaySaveButton;
        }

        public bool ShouldDisplaySaveButton { get; }

        public IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(() => CloseThen(Parent.SaveCommand));

        /// <summary>
        /// Asks for confirmation in a popup of its own (ShareDeletionViewModel).
        /// </summary>
        public IMvxCommand DeleteCommand => new MvxCommand(() =>
        {
            Close();
            Parent.DeleteScheduleCommand.Execute(null);
        });
    }
}
