using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Share.Base
{
    /// <summary>
    /// Popup of the next steps of a share: post it now or choose its date, or cancel. Each choice
    /// runs the share screen's command of the same meaning.
    /// </summary>
    public abstract class ShareNextStepsChooserBaseViewModel : BaseViewModel
    {
        protected ShareNextStepsChooserBaseViewModel(ICustomizeShareViewModel parent, SocialNetworkNameSdo targetNetwork, SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn)
        {
            Parent = parent;
            TargetNetwork = targetNetwork;
            SourceNetwork = sourceNetwork;
            IsPostAsYourOwn = isPostAsYourOwn;
        }

        public ICustomizeShareViewModel Parent { get; }

        public SocialNetworkNameSdo TargetNetwork { get; }

        public SocialNetworkNameSdo SourceNetwork { get; }

        public bool IsPostAsYourOwn { get; }

        public IMvxAsyncCommand PostNowCommand => new MvxAsyncCommand(() => CloseThen(Parent.PostCommand));

        /// <summary>
        /// The share screen's schedule command closes the popup itself before opening the date
        /// picker.
        /// </summary>
        public IMvxCommand ScheduleCommand => new MvxCommand(() => Parent.ScheduleCommand.Execute());

        public IMvxCommand CancelCommand => new MvxCommand(Close);

        protected void Close()
        {
            EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(Parent), false);
        }

        protected Task CloseThen(IMvxAsyncCommand command)
        {
            Close();
            return command.ExecuteAsync();
        }
    }
}
