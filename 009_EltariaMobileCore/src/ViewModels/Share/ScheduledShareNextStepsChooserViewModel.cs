using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Share.Base;

namespace Eltaria.Mobile.Core.ViewModels.Share
{
    /// <summary>
    /// Popup offered for a share already scheduled: post it now, change its date, save the changes
    /// (when there are any to save) or delete it. Each choice runs the share screen's command.
    /// </summary>
    public class ScheduledShareNextStepsChooserViewModel : BaseViewModel
    {
        public ScheduledShareNextStepsChooserViewModel(ICustomizeShareViewModel parent, SocialNetworkNameSdo targetNetwork, SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn, bool shouldDisplaySaveButton)
        {
            Parent = parent;
            TargetNetwork = targetNetwork;
            SourceNetwork = sourceNetwork;
            IsPostAsYourOwn = isPostAsYourOwn;
            ShouldDisplaySaveButton = shouldDisplaySaveButton;
        }

        public ICustomizeShareViewModel Parent { get; }

        public SocialNetworkNameSdo TargetNetwork { get; }

        public SocialNetworkNameSdo SourceNetwork { get; }

        public bool IsPostAsYourOwn { get; }

        public bool ShouldDisplaySaveButton { get; }

        public IMvxAsyncCommand PostNowCommand => new MvxAsyncCommand(() => CloseThen(Parent.PostCommand));

        /// <summary>
        /// The share screen's schedule command closes the popup itself before opening the date
        /// picker.
        /// </summary>
        public IMvxCommand ScheduleCommand => new MvxCommand(() => Parent.ScheduleCommand.Execute());

        public IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(() => CloseThen(Parent.SaveCommand));

        /// <summary>
        /// Asks for confirmation in a popup of its own (ShareDeletionViewModel).
        /// </summary>
        public IMvxCommand DeleteCommand => new MvxCommand(() =>
        {
            Close();
            Parent.DeleteScheduleCommand.Execute(null);
        });

        public IMvxCommand CancelCommand => new MvxCommand(Close);

        private void Close()
        {
            EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(Parent), false);
        }

        private Task CloseThen(IMvxAsyncCommand command)
        {
            Close();
            return command.ExecuteAsync();
        }
    }
}
