using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.Notifications.Global;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Alert
{
    /// <summary>
    /// Detail of one broadcast alert: the screen shows the alert it is given (title in the action
    /// bar, text, dates and editors from Alert) and goes back by closing itself.
    /// </summary>
    public class AlertItemDetailsViewModel : BaseViewModel<AlertItemDetailsViewModel.Navigation>
    {
        private GlobalNotificationSdo _alert;

        public GlobalNotificationSdo Alert
        {
            get => _alert;
            set
            {
                SetProperty(ref _alert, value);
                RaisePropertyChanged(nameof(Title));
            }
        }

        public string Title => Alert?.Title;

        public IMvxAsyncCommand GoBackCommand => new MvxAsyncCommand(DoGoBack);

        protected override void PrepareImpl(Navigation parameter)
        {
            Alert = parameter?.Alert;
        }

        private Task DoGoBack()
        {
            return NavigationService.Instance.Close(this);
        }

        public class Navigation
        {
            public Navigation(GlobalNotificationSdo alert)
            {
                Alert = alert;
            }

            public GlobalNotificationSdo Alert { get; set; }
        }
    }
}
