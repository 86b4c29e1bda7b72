using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Share.Base;

namespace Eltaria.Mobile.Core.ViewModels.Share
{
    /// <summary>
    /// Popup offered when a share is posted: post now, schedule it or add it to the queue. Each
    /// choice closes the popup and runs the share screen's command of the same meaning.
    /// </summary>
    public class ShareNextStepsChooserViewModel : BaseViewModel
    {
        public ShareNextStepsChooserViewModel(ICustomizeShareViewModel parent, SocialNetworkNameSdo targetNetwork, SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn, bool isAddToQueueVisible)
        {
            Parent = parent;
            TargetNetwork = targetNetwork;
            SourceNetwork = sourceNetwork;
            IsPostAsYourOwn = isPostAsYourOwn;
            IsAddToQueueVisible = isAddToQueueVisible;
        }

        public ICustomizeShareViewModel Parent { get; }

        public SocialNetworkNameSdo TargetNetwork { get; }

        public SocialNetworkNameSdo SourceNetwork { get; }

        public bool IsPostAsYourOwn { get; }

        public bool IsAddToQueueVisible { get; }

        public IMvxAsyncCommand PostNowCommand => new MvxAsyncCommand(() => CloseThen(Parent.PostCommand));

        /// <summary>
        /// The share screen's schedule command closes the popup itself before opening the date
        /// picker.
        /// </summary>
        public IMvxCommand ScheduleCommand => new MvxCommand(() => Parent.ScheduleCommand.Execute());

        public IMvxAsyncCommand AddToQueueCommand => new MvxAsyncCommand(() => CloseThen(Parent.AddToQueueCommand));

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
