/*
 * Extension methods that let any MvxNotifyPropertyChanged object publish bottom-navigation
 * visibility and busy-state messages carrying itself as sender, and log exceptions through
 * AppLogger.
 */
using MvvmCross.ViewModels;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Loader;

namespace Eltaria.Mobile.Core.ViewModels.Base;

public static class MvxNotifyPropertyChangedExtensions
{
    public static void IsBottomNavigationVisible(this MvxNotifyPropertyChanged vmBase, bool isBottomNavigationVisible)
    {
        EltariaMvxMessenger.Instance.Publish(
            new ChangeBottomNavigationVisibilityMessage(vmBase, isBottomNavigationVisible), false);
    }

    public static void IsBusy(this MvxNotifyPropertyChanged vmBase, bool isBusy)
    {
        EltariaMvxMessenger.Instance.Publish(new ChangeIsBusyMessage(vmBase, isBusy), false);
    }

    /// <summary>
    /// Same logging logic as BaseViewModel.ManageViewModelException, but without touching any busy
    /// flag. An exact EltariaApiException adds its ApiError to the dictionary, and a dictionary is
    /// created when none is passed.
    /// </summary>
    public static void ManageViewModelException(this MvxNotifyPropertyChanged vmBase, Exception ex,
        Dictionary<string, string> additionnalInfos = null)
    {
        if (ex?.GetType() == typeof(EltariaApiException))
        {
            var exception = ex as EltariaApiException;
            if (exception == null)
            {
                return;
            }

            additionnalInfos ??= new Dictionary<string, string>();
            additionnalInfos.Add("ApiError", exception.ApiError.ToString());
            AppLogger.Instance.TrackException(ex, additionnalInfos);
        }
        else
        {
            AppLogger.Instance.TrackException(ex, additionnalInfos);
        }
    }
}
