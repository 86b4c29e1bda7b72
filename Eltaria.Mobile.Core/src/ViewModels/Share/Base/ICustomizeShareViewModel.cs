/*
 * Combines date, time and Yammer group picking with the commands a share customization screen
 * needs. These cover posting, scheduling, deleting a schedule or confirming its deletion, saving
 * and adding to a queue.
 */
using MvvmCross.Commands;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.EmbeddedResources;
using System.Windows.Input;

namespace Eltaria.Mobile.Core.ViewModels.Share.Base
{
    public interface ICustomizeShareViewModel : IDatePickerViewModel, ITimePickerViewModel, IYammerGroupPickerViewModel
    {
        IMvxAsyncCommand PostCommand { get; }
        IMvxCommand ScheduleCommand { get; }
        /// <summary>
        /// A plain ICommand, unlike the MvvmCross commands beside it.
        /// </summary>
        ICommand DeleteScheduleCommand { get; }
        IMvxAsyncCommand ConfirmDeleteScheduleCommand { get; }
        IMvxAsyncCommand SaveCommand { get; }
        IMvxAsyncCommand AddToQueueCommand { get; }
    }
}
