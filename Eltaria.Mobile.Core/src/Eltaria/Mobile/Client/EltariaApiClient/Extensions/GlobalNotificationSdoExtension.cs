/*
 * Maps permission-wrapped global notifications to alert item view models, giving each one the
 * wrapper's actions, its item and a shared delete command.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using Eltaria.DataObject.Notifications.Global;
using Eltaria.DataObject.PermissionScope;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminAlerts;

namespace Eltaria.Mobile.Client.EltariaApiClient.Extensions;

public static class GlobalNotificationSdoExtension
{
    public static IEnumerable<AlertItemViewModel>
        ToViewModels(this IEnumerable<EntityActionsWrapper<GlobalNotificationSdo>> alerts,
            IMvxAsyncCommand<AlertItemViewModel> deleteNotificationCommand)
    {
        // ToList materializes the result, so each view model is built once rather than on every
        // enumeration.
        return alerts.Select(a => a.ToViewModel(deleteNotificationCommand)).ToList();
    }

    public static AlertItemViewModel
        ToViewModel(this EntityActionsWrapper<GlobalNotificationSdo> alert,
            IMvxAsyncCommand<AlertItemViewModel> deleteNotificationCommand)
    {
        return new AlertItemViewModel(alert.Actions, alert.Item, deleteNotificationCommand);
    }
}
