/*
 * Shows a time of day for the user to pick and returns it through the navigation service.
 * PrepareImpl stores the caller's Navigation object, and Initialize copies InitialTime into the
 * bindable Time. ConfirmCommand closes with a TimeSpanResult holding Time, while CancelCommand
 * closes with null, so PrepareImpl must run before Initialize.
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
    /// Closes with a TimeSpanResult. Cancel closes with no result, so a confirmed 00:00 is kept
    /// apart from a cancel.
    /// </summary>
    public class NewTimePickerViewModel : BaseViewModel<NewTimePickerViewModel.Navigation, TimeSpanResult>
    {

        /// <summary>
        /// InitialTime seeds Time, and RootViewModel, when not null, is kept in _rootViewModel.
        /// </summary>
        public class Navigation
        {
            public TimeSpan InitialTime { get; set; }
            public ITimePickerViewModel RootViewModel { get; set; }

        }

        private TimeSpan _time;
        private ITimePickerViewModel _rootViewModel;


        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public IMvxAsyncCommand ConfirmCommand => new MvxAsyncCommand(DoConfirm);

        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(DoCancel);

        /// <summary>
        /// Reuses the date picker's button labels.
        /// </summary>
        public string CancelButtonLabel => EmbeddedResources.Share.DatePickerCancelButtonLabel;
        public string ConfirmButtonLabel => EmbeddedResources.Share.DatePickerConfirmButtonLabel;
        public TimeSpan Time
        {
            get => _time;
            // SetProperty stores the value and raises a change notification when it differs, so
            // bound views refresh.
            set => SetProperty(ref _time, value);
        }
        public Navigation Nav { get; set; }


        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        private Task InitializeLogic()
        {
            // Nav must already be set by PrepareImpl. A null Nav throws here.
            Time = Nav.InitialTime;

            // When RootViewModel is null, _rootViewModel keeps its previous value, which is null
            // on a fresh instance.
            if (Nav.RootViewModel != null)
            {
                _rootViewModel = Nav.RootViewModel;
            }

            return Task.CompletedTask;

        }

        private async Task DoConfirm()
        {
            // Closes with the current Time, which is still InitialTime unless the view changed it.
            await NavigationService.Instance.Close(this, new TimeSpanResult(Time));
        }

        private Task DoCancel()
        {
            // A null result is what marks a cancel, so callers must check the result for null
            // before reading its value.
            return NavigationService.Instance.Close(this, null);
        }


    }
}
