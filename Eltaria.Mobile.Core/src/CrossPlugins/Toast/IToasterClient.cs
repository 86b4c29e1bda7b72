/*
 * Contract for showing a toast built from a message object, an exception, or plain text.
 */
using System;
using Eltaria.Mobile.Core.Services.Notifications;

namespace Eltaria.Mobile.Core.CrossPlugins.Toast
{
    public interface IToasterClient
    {
        void DisplayToast(MvxMsgToast message);
        void DisplayToast(Exception ex);
        void DisplayToast(string message);
    }
}
