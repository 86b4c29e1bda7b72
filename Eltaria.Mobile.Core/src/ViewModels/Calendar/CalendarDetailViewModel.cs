/*
 * Shows the calendar entries for one chosen day. PrepareImpl stores the Navigation parameter,
 * which carries the day view model, and sets the title from it. Initialize then switches the
 * display mode to calendar and loads that day's items through the calendar service, turning them
 * into Events. Loading and busy flags bracket the load, and any failure is logged rather than
 * passed on.
 */
using MvvmCross.ViewModels;
using Eltaria.Calendar;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Calendar;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels;
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Calendar
{
    public class CalendarDetailViewModel : CalendarSubViewModel<CalendarDetailViewModel.Navigation>
    {
        private MvxObservableCollection<CalendarDayViewModel> _events;
        private string _dateTitle;

        public Navigation Nav { get; set; }

        public MvxObservableCollection<CalendarDayViewModel> Events
        {
            get => _events;
            set => SetProperty(ref _events, value);
        }
        public string DateTitle
        {
            get => _dateTitle;
            set => SetProperty(ref _dateTitle, value);
        }

        /// <summary>
        /// Runs before Initialize, and Nav must be set here because InitEvents reads Nav.Day.Date.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
            DateTitle = parameter.Day.DayLabel;
        }
        public override async Task Initialize()
        {
            try
            {
                IsLoading = true;
                this.IsBusy(true);

                DisplayMode = CalendarViewModel.DisplayModeEnum.Calendar;

                await InitEvents();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failed load leaves Events unchanged
                // while the finally block still clears both busy flags.
                AppLogger.Instance.TrackException(ex);
            }
            finally
            {
                IsLoading = false;
                this.IsBusy(false);
            }
        }
        private async Task InitEvents()
        {
            var events = await CalendarService.Instance.GetCalendarForDay(Nav.Day.Date, CancellationToken);

            // A null result skips the assignment and leaves any earlier Events collection in
            // place.
            if (events != null)
            {
                Events = await CalendarItemsToViewmodels(events, null);
            }
        }

        public class Navigation
        {
            public CalendarDayViewModel Day { get; set; }

            public Navigation(CalendarDayViewModel day)
            {
                Day = day;
            }
        }
    }
}
