/*
 * Shows a date for the user to pick and hands the choice back through the navigation service.
 * PrepareImpl stores the caller's Navigation object. Initialize then copies InitialDate into the
 * bindable Date and keeps RootViewModel. ConfirmCommand or CancelCommand then closes the view
 * model with a DateTimeResult, so PrepareImpl must run before Initialize.
 */
using MvvmCross.Commands;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers
{
    /// <summary>
    /// Closes with a DateTimeResult. Cancel returns default(DateTime), which is DateTime.MinValue,
    /// so callers cannot tell a cancel from a real pick of that value.
    /// </summary>
    public class NewDatePickerViewModel : BaseViewModel<NewDatePickerViewModel.Navigation, DateTimeResult>
    {

        /// <summary>
        /// InitialDate seeds Date, and RootViewModel, when not null, is kept in _rootViewModel.
        /// </summary>
        public class Navigation
        {
            public DateTime InitialDate { get; set; }
            public IDatePickerViewModel RootViewModel { get; set; }
            public bool IsShare { get; set; }
            public bool OnlyIllimitedDate { get; set; }
        }

        private DateTime _date;

        private IDatePickerViewModel _rootViewModel;


        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// Each read of this property returns a new command that runs DoConfirm.
        /// </summary>
        public IMvxAsyncCommand ConfirmCommand => new MvxAsyncCommand(DoConfirm);

        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(DoCancel);

        public string CancelButtonLabel => EmbeddedResources.Share.DatePickerCancelButtonLabel;
        public string ConfirmButtonLabel => EmbeddedResources.Share.DatePickerConfirmButtonLabel;
        public DateTime Date
        {
            get => _date;
            // SetProperty stores the value and raises a change notification when it differs, so
            // bound views refresh.
            set => SetProperty(ref _date, value);
        }
        public Navigation Nav { get; set; }
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }


        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        private Task InitializeLogic()
        {
            // Nav must already be set by PrepareImpl. A null Nav throws here.
            Date = Nav.InitialDate;

            // When RootViewModel is null, _rootViewModel keeps its previous value, which is null
            // on a fresh instance.
            if (Nav.RootViewModel != null)
            {
                _rootViewModel = Nav.RootViewModel as IDatePickerViewModel;
            }

            return Task.CompletedTask;

        }

        private Task DoConfirm()
        {
            // Closes with the currently bound Date, which is still InitialDate unless the view
            // changed it.
            return NavigationService.Instance.Close(this, new DateTimeResult(Date));
        }

        private Task DoCancel()
        {
            return NavigationService.Instance.Close(this, new DateTimeResult(new DateTime()));
        }


    }
}
