/*
 * Shows the detail of one notification passed in through navigation. PrepareImpl copies the
 * notification and the system-message flag from the navigation parameter. Title and MainImagePath
 * read from and write straight to that notification object rather than keeping their own copies.
 * Each time the view appears, the bottom navigation is made visible.
 */
using MvvmCross;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.ViewModels.Base;


namespace Eltaria.Mobile.Core.ViewModels.Notifications
{
    /// <summary>
    /// The generic argument is the nested Navigation class, which PrepareImpl receives as its
    /// parameter.
    /// </summary>
    public class GeneralNotificationDetailViewModel : BaseViewModel<GeneralNotificationDetailViewModel.Navigation>
    {
        private bool _isSystemMessage;

        public override void ViewAppeared()
        {
            this.IsBottomNavigationVisible(true);
        }

        public bool IsSystemMessage
        {
            get => _isSystemMessage;
            set => SetProperty(ref _isSystemMessage, value);
        }

        private NotificationExtended _notification;
        public NotificationExtended Notification
        {
            get => _notification;
            set => SetProperty(ref _notification, value);
        }

        public string Title
        {
            get
            {
                // A null or empty title becomes string.Empty, so bound views get an empty string
                // instead of null.
                if (!string.IsNullOrEmpty(Notification.Title))
                {
                    return Notification.Title;
                }

                return string.Empty;
            }
            set
            {
                // The setter changes the shared notification object and raises a change event only
                // when the value is different.
                if (Notification.Title != value)
                {
                    Notification.Title = value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        /// <summary>
        /// This is a read-only pass-through, so it raises no change event of its own when
        /// Notification is replaced.
        /// </summary>
        public NotificationContentExtended ContentExtended => Notification.ContentExtended;

        public string MainImagePath
        {
            get => Notification.MainImagePath;
            set
            {
                if (Notification.MainImagePath != value)
                {
                    Notification.MainImagePath = value;
                    RaisePropertyChanged(() => MainImagePath);
                }
            }
        }

        protected override void PrepareImpl(Navigation parameter)
        {
            Notification = parameter?.Notification;
            // When the parameter is null, parameter?.IsSystemMessage is null, the comparison is
            // false and && stops there, so the flag becomes false.
            IsSystemMessage = parameter?.IsSystemMessage != null && parameter.IsSystemMessage;
        }

        #region Navigation

        public class Navigation
        {
            public NotificationExtended Notification { get; set; }

            public bool IsSystemMessage { get; set; }
            
            /// <summary>
            /// isSystemMessage defaults to false, so callers that pass only a notification open it
            /// as a non-system message.
            /// </summary>
            public Navigation(NotificationExtended notification, bool isSystemMessage = false)
            {
                Notification = notification;
                IsSystemMessage = isSystemMessage;
            }
        }

        #endregion
    }
}
