using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Share
{
    /// <summary>
    /// Asks whether to give up the share being written: confirming closes the popup and the share
    /// screen that opened it, cancelling only the popup.
    /// </summary>
    public class CancelShareViewModel : BaseViewModel
    {
        public CancelShareViewModel(object parent)
        {
            Parent = parent;
        }

        public object Parent { get; }

        public IMvxAsyncCommand ConfirmCommand => new MvxAsyncCommand(DoConfirm);

        public IMvxCommand CancelCommand => new MvxCommand(() => EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(Parent), false));

        private Task DoConfirm()
        {
            EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(Parent), false);
            return Parent is IMvxViewModel parentViewModel
                ? NavigationService.Instance.Close(parentViewModel)
                : Task.CompletedTask;
        }
    }
}
