/*
 * Publishes bottom-navigation visibility and busy-state messages for MvxViewModel receivers, each
 * carrying the view model as sender. Visibility defaults to shown, and the caller parameter
 * receives the calling member's name but is not put in the message.
 */
using System.Runtime.CompilerServices;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Loader;

namespace Eltaria.Mobile.Core.ViewModels.Base;

public static class MvxViewModelExtensions
{
    public static void IsBottomNavigationVisible(this MvxViewModel vmBase, bool isBottomNavigationVisible = true,
        [CallerMemberName] string caller = "")
    {
        EltariaMvxMessenger.Instance.Publish(
            new ChangeBottomNavigationVisibilityMessage(vmBase, isBottomNavigationVisible), false);
    }

    public static void IsBusy(this MvxViewModel vmBase, bool isBusy)
    {
        EltariaMvxMessenger.Instance.Publish(new ChangeIsBusyMessage(vmBase, isBusy), false);
    }
}
