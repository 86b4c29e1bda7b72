/*
 * Holds the date chosen in a modal picker on behalf of a root view model. The constructor seeds
 * Date and the view edits it. Confirm passes the value to the root with SetDate and then publishes
 * CloseModalMessage for that root; Cancel only publishes the close message, so the root keeps its
 * previous date. It is marked obsolete in favour of NewDatePickerViewModel.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels
{
    [Obsolete("Utiliser le NewDatePickerViewModel")]
    public class DatePickerViewModel : MvxViewModel
    {
        #region Constructor

        public DatePickerViewModel(IDatePickerViewModel rootViewModel, DateTime initialDate)
        {
            _rootViewModel = rootViewModel;
            // Assigned through the property so the initial value raises a change notification.
            Date = initialDate;
        }

        #endregion

        #region Public Property

        public string CancelButtonLabel => $"{EmbeddedResources.Share.DatePickerCancelButtonLabel}";
        public string ConfirmButtonLabel => $"{EmbeddedResources.Share.DatePickerConfirmButtonLabel}";

        public DateTime Date
        {
            get => _date;
            set
            {
                _date = value;
                RaisePropertyChanged(() => Date);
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
            // The date is handed over before the close message is published, so the root already
            // has it when the modal closes.
            _rootViewModel.SetDate(Date);
            EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(_rootViewModel));
        }

        #endregion

        #region Private Property

        private readonly IDatePickerViewModel _rootViewModel;
        private DateTime _date;

        #endregion
    }
}
