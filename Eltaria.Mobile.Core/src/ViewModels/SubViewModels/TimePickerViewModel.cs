/*
 * Holds the time chosen in a modal picker on behalf of a root view model. The constructor seeds
 * Time and the view edits it. Confirm passes the value to the root with SetTime and then publishes
 * CloseModalMessage for that root; Cancel only publishes the close message, leaving the root's
 * time unchanged.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels
{
    public class TimePickerViewModel : MvxViewModel
    {
        #region Constructor

        public TimePickerViewModel(ITimePickerViewModel rootViewModel, TimeSpan initialTime)
        {
            _rootViewModel = rootViewModel;
            Time = initialTime;
        }

        #endregion

        #region Public Property

        /// <summary>
        /// Both labels reuse the date picker's button resources.
        /// </summary>
        public string CancelButtonLabel => $"{EmbeddedResources.Share.DatePickerCancelButtonLabel}";
        public string ConfirmButtonLabel => $"{EmbeddedResources.Share.DatePickerConfirmButtonLabel}";

        public TimeSpan Time
        {
            get => _time;
            set
            {
                _time = value;
                RaisePropertyChanged(() => Time);
            }
        }

        #endregion

        #region Commands

        public IMvxCommand CancelCommand => new MvxCommand(DoCancel);
        public IMvxCommand ConfirmCommand => new MvxCommand(DoConfirm);

        #endregion

        #region Private Methods

        private void DoCancel()
        {
            EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(_rootViewModel));
        }

        private void DoConfirm()
        {
            // The time is handed over before the close message, so the root has it when the modal
            // closes.
            _rootViewModel.SetTime(Time);
            EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(_rootViewModel));
        }

        #endregion

        #region Private Property

        private readonly ITimePickerViewModel _rootViewModel;
        private TimeSpan _time;

        #endregion
    }
}
