/*
 * Shows a notice for a notification whose click action the app cannot handle, and offers an update
 * button only when the click action's metadata has a non-blank "minVersion" entry. PrepareImpl
 * stores the navigation parameter and Initialize reads it to pick the label and the button's
 * visibility, so PrepareImpl must run first. Update publishes a message asking for the update page
 * and closes this view; Cancel only closes it.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Notifications
{
    public class NotSupportedNotificationDetailViewModel : BaseViewModel<NotSupportedNotificationDetailViewModel.Navigation>
    {
        private string _label;
        private bool _shouldDisplayUpdateButton;

        public override Task Initialize() 
        {
            return InitializeLogic();
        }

        public override void ViewAppeared()
        {
            // Show bottom tabs on this page
            this.IsBottomNavigationVisible();
        }

        public IMvxAsyncCommand UpdateCommand => new MvxAsyncCommand(DoUpdate);
        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(DoCancel);

        public string CancelLabel => EmbeddedResources.Notifications.TxtNotSupportedCancelButtonLabel;
        public string UpdateLabel => EmbeddedResources.Notifications.TxtNotSupportedUpdateButtonLabel;
        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        public bool ShouldDisplayUpdateButton
        {
            get => _shouldDisplayUpdateButton;
            set => SetProperty(ref _shouldDisplayUpdateButton, value);
        }

        private Navigation _nav { get; set; }

        protected override void PrepareImpl(Navigation parameter)
        {
            _nav = parameter;
        }
        
        private Task InitializeLogic()
        {
            // A missing key and a blank value both give the plain label with the button hidden.
            // Only a present, non-blank minVersion switches to the update label. The version value
            // itself is never compared with anything here.
            if (!_nav.Notification.NotificationClickAction.Metadatas.Safe().TryGetValue("minVersion", out string minVersion) || minVersion.IsNullOrWhiteSpace())
            {
                Label = EmbeddedResources.Notifications.TxtNotSupportedClickActionLabel;
                ShouldDisplayUpdateButton = false;
            }
            else
            {
                Label = EmbeddedResources.Notifications.TxtNotSupportedClickActionUpdateLabel;
                ShouldDisplayUpdateButton = true;
            }

            // All the work is synchronous, so a completed task is returned to satisfy Initialize.
            return Task.CompletedTask;
        }

        private Task DoUpdate()
        {
            // The message is published before Close, so this view model is still the sender when
            // the update page is requested.
            EltariaMvxMessenger.Instance.Publish(new ShowUpdatePageMessage(this));
            return Close();
        }

        private Task DoCancel()
        {
            return Close();
        }

        /// <summary>
        /// Parameter type that carries the notification whose unsupported click action this page
        /// describes.
        /// </summary>
        public class Navigation
        {
            public NotificationExtended Notification { get; set; }

            public Navigation(NotificationExtended notification)
            {
                Notification = notification;
            }
        }
    }
}
