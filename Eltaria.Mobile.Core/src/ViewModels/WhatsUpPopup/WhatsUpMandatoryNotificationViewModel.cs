/*
 * Shows a mandatory notification's title and message. Confirming sends a read receipt for the
 * item's Id and removes the entry through RemoveCommand only when the response is non-null and
 * reports success, so a failed receipt leaves the entry in place.
 */
using MvvmCross.Commands;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.WhatsUp;

namespace Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;

public class WhatsUpMandatoryNotificationViewModel : WhatsUpItemViewModel
{
    private string _title;
    private string _message;

    public WhatsUpMandatoryNotificationViewModel() : base(WhatsUpType.MandatoryNotification)
    {
    }

    public string Title
    {
        get => _title;
        set
        {
            // These setters raise change notification on every assignment, even when the value is
            // unchanged.
            _title = value;
            RaisePropertyChanged(() => Title);
        }
    }

    public string Message
    {
        get => _message;
        set
        {
            _message = value;
            RaisePropertyChanged(() => Message);
        }
    }


    public IMvxAsyncCommand ConfirmReadCommand => new MvxAsyncCommand(DoConfirmRead);
    
    private async Task DoConfirmRead()
    {
        var response = await NotificationService.Instance.ReadReceipt(Id);

        if (response != null && response.IsSuccess())
        {
            await RemoveCommand.ExecuteAsync(this);
        }
    }
}
