using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Notifications.Global;
using Eltaria.DataObject.PermissionScope;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminAlerts
{
    /// <summary>
    /// One alert of the administration list: its text, its state and, for a running alert, the
    /// share of recipients who read it. Deleting runs the list's delete command on this item,
    /// and only when the user may delete it.
    /// </summary>
    public class AlertItemViewModel : MvxViewModel
    {
        private readonly IMvxAsyncCommand<AlertItemViewModel> _deleteNotificationCommand;

        public AlertItemViewModel(List<EntityActionSdo> actions, GlobalNotificationSdo alert,
            IMvxAsyncCommand<AlertItemViewModel> deleteNotificationCommand)
        {
            Actions = actions ?? new List<EntityActionSdo>();
            Alert = alert;
            _deleteNotificationCommand = deleteNotificationCommand;
            DeleteCommand = new MvxAsyncCommand(
                () => _deleteNotificationCommand.ExecuteAsync(this),
                () => CanDelete);
        }

        public List<EntityActionSdo> Actions { get; }

        public GlobalNotificationSdo Alert { get; }

        public string Title => Alert?.Title;

        public string Description => Alert?.Description;

        public GlobalNotificationStateSdo State => Alert.State;

        public bool CanDelete => Actions.Contains(EntityActionSdo.Delete);

        /// <summary>
        /// Read alerts over sent ones, rounded down, e.g. 3 read of 8 sent gives "37 %". Nothing
        /// sent gives "0 %".
        /// </summary>
        public string Percentage => Alert == null || Alert.NbSent <= 0
            ? "0 %"
            : $"{Alert.NbRead * 100 / Alert.NbSent} %";

        public IMvxAsyncCommand DeleteCommand { get; }
    }
}
