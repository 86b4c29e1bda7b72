/*
 * Contract for showing an MvxMsgToast in a context, optionally placed in a CoordinatorLayout.
 */
using Android.Content;
using AndroidX.CoordinatorLayout.Widget;
using Eltaria.Mobile.Core.Services.Notifications;

namespace Renlaro.Eltaria.Mobile.Droid.Services
{
    public interface IInvitationRegistrationToastNotifierService
    {
        void DisplayToast(Context context, MvxMsgToast message, CoordinatorLayout layout = null);
    }
}
