using MvvmCross.Commands;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.ViewModels.Share.Base;

namespace Eltaria.Mobile.Core.ViewModels.Share
{
    /// <summary>
    /// Popup offered when a share is posted: post now, schedule it or add it to the queue. Each
    /// choice closes the popup and runs the share screen's command of the same meaning.
    /// </summary>
    public class ShareNextStepsChooserViewModel : ShareNextStepsChooserBaseViewModel
    {
        public ShareNextStepsChooserViewModel(ICustomizeShareViewModel parent, SocialNetworkNameSdo targetNetwork, SocialNetworkNameSdo sourceNetwork, bool isPostAsYourOwn, bool isAddToQueueVisible)
            : base(parent, targetNetwork, sourceNetwork, isPostAsYourOwn)
        {
            IsAddToQueueVisible = isAddToQueueVisible;
        }

        public bool IsAddToQueueVisible { get; }

        public IMvxAsyncCommand AddToQueueCommand => new MvxAsyncCommand(() => CloseThen(Parent.AddToQueueCommand));
    }
}
