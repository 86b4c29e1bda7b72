/*
 * Runs a calendar screen with two display modes over two lists of day rows. In calendar mode,
 * Events holds rows for a run of whole months and SelectedDateEvents holds the chosen day's items.
 * In timeline mode, SelectedDateEvents is one continuous list of day rows, and the rows
 * CalendarHelper returns pad it before the first row and after the last. Initialize loads the
 * previous, current and next month and then selects today. In the timeline, weeks come from
 * GetWeekDaysEvents and SetupDay merges them into the list in place, while the scroll commands
 * fetch more weeks and extend the padding. Cancelling a scheduled share asks the user to confirm,
 * publishes a cancel message, takes the row out of both lists and clears cached calendar data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.Calendar.CalendarItemSdo;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Share.ShareOption;
using Eltaria.DataObject.SocialActions;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Calendar;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Calendar;

public class CalendarViewModel : CalendarSubViewModel
{
    private MvxObservableCollection<CalendarDayViewModel> _events;
    private MvxObservableCollection<CalendarDayViewModel> _selectedDateEvents;
    /// <summary>
    /// Passed to every week request and to CalendarHelper.GetAllDaysOfWeek, so it decides which day
    /// each fetched week starts on.
    /// </summary>
    private DayOfWeek _firstdayOfWeek;
    private bool _isInit = false;
    private bool _isLoadingDay = false;
    private bool _didInitTimeline = false;
    private bool _didUpdateYears = false;

    /// <summary>
    /// The date that selection and mode changes work from; DoChangeDisplayMode reopens either mode
    /// at this date.
    /// </summary>
    private DateTime _currentlySelectedDate;
    /// <summary>
    /// Anchor for the scroll commands; a scroll request for a date inside the week of this date
    /// fetches nothing.
    /// </summary>
    private DateTime _lastRequestedDate;

    /// <summary>
    /// Calendar-mode rows built from whole months; AddMonthToEvents skips any month already present
    /// here.
    /// </summary>
    public MvxObservableCollection<CalendarDayViewModel> Events
    {
        get => _events;
        set => SetProperty(ref _events, value);
    }

    /// <summary>
    /// Also notifies ShouldDisplayNoEventsLabel, because that value is derived from this list.
    /// </summary>
    public MvxObservableCollection<CalendarDayViewModel> SelectedDateEvents
    {
        get => _selectedDateEvents;
        set
        {
            _selectedDateEvents = value;
            RaisePropertyChanged(() => SelectedDateEvents);
            RaisePropertyChanged(() => ShouldDisplayNoEventsLabel);
        }
    }

    public DayOfWeek FirstDayOfWeek
    {
        get => _firstdayOfWeek;
        set
        {
            _firstdayOfWeek = value;
            RaisePropertyChanged(() => FirstDayOfWeek);
        }
    }

    public bool IsInit
    {
        get { return _isInit; }
        set
        {
            _isInit = value;
            RaisePropertyChanged(() => IsInit);
            RaisePropertyChanged(() => ShouldDisplayNoEventsLabel);
        }
    }

    public bool IsLoadingDay
    {
        get { return _isLoadingDay; }
        set
        {
            _isLoadingDay = value;
            RaisePropertyChanged(() => IsLoadingDay);
            RaisePropertyChanged(() => ShouldDisplayNoEventsLabel);
        }
    }

    public bool DidInitTimeline
    {
        get { return _didInitTimeline; }
        set
        {
            _didInitTimeline = value;
            RaisePropertyChanged(() => DidInitTimeline);
        }
    }

    public bool DidUpdateYears
    {
        get { return _didUpdateYears; }
        set
        {
            _didUpdateYears = value;
            RaisePropertyChanged(() => DidUpdateYears);
        }
    }

    public DateTime CurrentlySelectedDate
    {
        get { return _currentlySelectedDate; }
        set
        {
            _currentlySelectedDate = value;
            RaisePropertyChanged(() => CurrentlySelectedDate);
        }
    }

    public DateTime LastRequestedDate
    {
        get { return _lastRequestedDate; }
        set
        {
            _lastRequestedDate = value;
            RaisePropertyChanged(() => LastRequestedDate);
        }
    }

    /// <summary>
    /// Every read of these command properties builds a new command instance.
    /// </summary>
    public IMvxAsyncCommand<DateTime> SelectDateCommand => new MvxAsyncCommand<DateTime>(DoSelectDate);

    public IMvxAsyncCommand<DateTime> MonthSelectedCommand => new MvxAsyncCommand<DateTime>(DoMonthSelected);

    /// <summary>
    /// True only when there are no selected rows and neither initialization nor a day load is
    /// running; an empty list while IsLoadingDay is true still gives false.
    /// </summary>
    public bool ShouldDisplayNoEventsLabel => (SelectedDateEvents == null || !SelectedDateEvents.Any()) && !IsInit && !IsLoadingDay;

    public IMvxAsyncCommand<CalendarDayViewModel> ShowMoreCommand => new MvxAsyncCommand<CalendarDayViewModel>(DoShowMore);

    public IMvxAsyncCommand ChangeDisplayModeCommand => new MvxAsyncCommand(DoChangeDisplayMode);

    /// <summary>
    /// Passed into every CalendarItemsToViewmodels call, so item view models can call
    /// DoRemoveScheduledShare with a share's EventId.
    /// </summary>
    public IMvxAsyncCommand<Guid> CancelShareCommand => new MvxAsyncCommand<Guid>(DoRemoveScheduledShare);

    public IMvxAsyncCommand<DateTime> LoadPreviousEventsCommand => new MvxAsyncCommand<DateTime>(DoLoadPreviousEvents);

    public IMvxAsyncCommand<DateTime> LoadNextEventsCommand => new MvxAsyncCommand<DateTime>(DoLoadNextEvents);

    /// <summary>
    /// In timeline mode, fetches the weeks before, of and after the date and patches each row into
    /// the existing list rather than replacing the list, so the padding rows stay. In calendar
    /// mode, shows the matching rows from Events at once and then replaces them with a fresh fetch
    /// for that day.
    /// </summary>
    private async Task DoSelectDate(DateTime date)
    {
        // Set only when no general load is running; during Initialize, where IsLoading is true,
        // this stays false and IsInit holds back the label instead.
        IsLoadingDay = !IsLoading;

        if (DisplayMode == DisplayModeEnum.Timeline)
        {
            CurrentlySelectedDate = date;

            // For example, 10 March fetches the weeks containing 3, 10 and 17 March.
            var previousDate = date.AddDays(-7);
            var previousWeek = await GetWeekDaysEvents(previousDate);

            var currentWeek = await GetWeekDaysEvents(date);

            var nextDate = date.AddDays(7);
            var nextWeek = await GetWeekDaysEvents(nextDate);

            // previousWeek is reused as the combined three-week list, in date order.
            previousWeek.AddRange(currentWeek);
            previousWeek.AddRange(nextWeek);

            foreach (var item in previousWeek)
            {
                CalendarDayViewModel currentDay = null;
                if (item.Event?.ShareVm != null)
                {
                    // Matches the existing slot by the item's scheduled time first. Failing that,
                    // SetupDay places an item with an event, and others take the first row with
                    // the same date.
                    currentDay = SelectedDateEvents.FirstOrDefault(d => d.Event?.ShareVm?.ScheduledTime == item.Event?.ShareVm?.ScheduledTime);
                }
                else if (item.Event?.UGCVm != null)
                {
                    currentDay = SelectedDateEvents.FirstOrDefault(d => d.Event?.UGCVm?.ScheduledTime == item.Event?.UGCVm?.ScheduledTime);
                }

                // An event row with no slot at its scheduled time goes to SetupDay, which either
                // fills an empty slot on that date or inserts the row after that date's rows.
                if (currentDay == null && item.Event != null)
                {
                    SetupDay(item);
                    continue;
                }

                // A row without an event replaces the first row that has the same calendar date.
                if (currentDay == null)
                {
                    currentDay = SelectedDateEvents.FirstOrDefault(d =>
                    {
                        return d.Date.Date == item.Date.Date;
                    });
                }

                if (currentDay != null)
                {
                    var index = SelectedDateEvents.IndexOf(currentDay);
                    // Bounds check before the indexed replacement.
                    if (index >= 0 && index < SelectedDateEvents.ToArray().Length)
                        SelectedDateEvents[index] = item;
                }
            }
        }
        else
        {
            // A month change first loads the target month and its neighbours into Events so that
            // the filter below can find rows. Moving from 31 January to 1 February loads January,
            // February and March, and AddMonthToEvents skips any of them already present.
            if (date.Month != CurrentlySelectedDate.Month)
            {
                await DoMonthSelected(date);
            }

            CurrentlySelectedDate = date;
            // Compares year, month and day, so the time of day is ignored.
            var results = Events.Safe().Where(s => s.Date.Month == date.Month && s.Date.Day == date.Day && s.Date.Year == date.Year).OrderBy(s => s.Date);
            SelectedDateEvents = new MvxObservableCollection<CalendarDayViewModel>(results);

            // If the day fetch returns null, the rows taken from Events stay shown.
            var eventsOnDate = await CalendarService.Instance.GetCalendarForDay(date, CancellationToken);

            if (eventsOnDate != null)
            {
                var vms = await CalendarItemsToViewmodels(eventsOnDate, CancelShareCommand);
                SelectedDateEvents = vms;
            }
        }

        IsLoadingDay = false;
    }

    /// <summary>
    /// Builds the timeline from scratch: three weeks around the date, then the padding on both
    /// ends. DidInitTimeline is false while this runs and true once the list is complete.
    /// </summary>
    private async Task InitTimelineWeek(DateTime date)
    {
        IsLoadingDay = true;
        DidInitTimeline = false;

        var previousWeekDate = date.AddDays(-7);
        var previousWeek = await GetWeekDaysEvents(previousWeekDate);

        var currentWeek = await GetWeekDaysEvents(date);

        var nextWeekDate = date.AddDays(7);
        var nextWeek = await GetWeekDaysEvents(nextWeekDate);

        previousWeek.AddRange(currentWeek);
        previousWeek.AddRange(nextWeek);

        SelectedDateEvents = previousWeek;

        // Set before the padding is added, so the scroll commands measure from this week.
        LastRequestedDate = date;
        // Must come after the week rows are in place, because both methods read the date of the
        // list's first or last row.
        LoadPreviousYear();
        LoadNextYear();

        DidInitTimeline = true;
        IsLoadingDay = false;
    }

    /// <summary>
    /// Prepends placeholder rows for the days CalendarHelper returns before the first row. It walks
    /// the sorted days from last to first, inserting each at index 0, so they end up ascending: for
    /// [1 Jan, 2 Jan] it inserts 2 Jan and then 1 Jan. The list must not be empty, or reading Date
    /// on the null first row throws.
    /// </summary>
    private void LoadPreviousYear()
    {
        var beforeElementSelected = SelectedDateEvents.FirstOrDefault().Date;
        var allPreviousDays = CalendarHelper.GetAllPreviousDaysOfYear(beforeElementSelected).ToList().OrderBy(p => p.Date).Select(w => new CalendarDayViewModel(w)).ToList();
        for (var i = allPreviousDays.Count - 1; i >= 0; i--)
        {
            SelectedDateEvents.Insert(0, allPreviousDays[i]);
        }
    }

    /// <summary>
    /// Appends placeholder rows, in ascending order, for the days CalendarHelper returns after the
    /// last row. The same non-empty requirement holds.
    /// </summary>
    private void LoadNextYear()
    {
        var beforeElementSelected = SelectedDateEvents.LastOrDefault().Date;
        var allNextDays = CalendarHelper.GetAllNextDaysOfYear(beforeElementSelected).ToList().OrderBy(p => p.Date).Select(w => new CalendarDayViewModel(w)).ToList();
        foreach (var day in allNextDays)
        {
            SelectedDateEvents.Add(day);
        }
    }

    /// <summary>
    /// All three months are fetched even when some are already loaded; each AddMonthToEvents call
    /// then skips a month that Events already holds.
    /// </summary>
    private async Task DoMonthSelected(DateTime date)
    {
        var previousMonth = await CalendarService.Instance.GetCalendarForMonth(date.AddMonths(-1), CancellationToken);
        var result = await CalendarService.Instance.GetCalendarForMonth(date, CancellationToken);
        var nextmonth = await CalendarService.Instance.GetCalendarForMonth(date.AddMonths(1), CancellationToken);

        await AddMonthToEvents(previousMonth, date.AddMonths(-1));
        await AddMonthToEvents(result, date);
        await AddMonthToEvents(nextmonth, date.AddMonths(1));
    }

    /// <summary>
    /// Leaves Events unchanged when the month, matched by month and year, is already present or
    /// when result is null.
    /// </summary>
    private async Task AddMonthToEvents(IEnumerable<CalendarItemSdo> result, DateTime date)
    {
        if (Events.Safe().Any(s => s.Date.Month == date.Month && s.Date.Year == date.Year))
            return;

        if (result != null)
        {
            var vms = await CalendarItemsToViewmodels(result, CancelShareCommand);

            // New items are appended when their month is after the last entry's month and
            // prepended when it is before the first entry's month; otherwise they are merged into
            // Events in date order.
            if (Events.Safe().Any())
            {
                // Compares against the first day of the month being added: adding March when the
                // last row is 28 Feb gives 28 Feb < 1 Mar, so the rows are appended.
                if (Events.Safe().LastOrDefault().Date < new DateTime(date.Year, date.Month, 1))
                {
                    Events.AddRange(vms);
                }
                else if (Events.Safe().Any())
                {
                    // Prepends when the first row is on or after the first day of the next month:
                    // adding March when the first row is 2 Apr gives 2 Apr >= 1 Apr.
                    if (Events.Safe().FirstOrDefault().Date >= new DateTime(date.Year, date.Month, 1).AddMonths(1))
                    {
                        vms.AddRange(Events);
                        Events = vms;
                    }
                    else
                    {
                        // Overlapping months are merged into a new collection sorted by date,
                        // which replaces Events through its setter.
                        Events = new MvxObservableCollection<CalendarDayViewModel>(Events.Concat(vms).OrderBy(s => s.Date));
                    }
                }
            }
            else
            {
                Events = vms;
            }

            Events.OrderByDescending(s => s.Date);

            // In calendar mode the selected-day list is emptied after a month is added;
            // DoSelectDate fills it again.
            if (DisplayMode != DisplayModeEnum.Timeline)
                SelectedDateEvents = new MvxObservableCollection<CalendarDayViewModel>();
        }
    }

    /// <summary>
    /// Copies the event rows of a fetched week into Events. It uses the same append, prepend or
    /// merge choice as AddMonthToEvents, but compares against the dates of the week's first and
    /// last event rows instead of month boundaries.
    /// </summary>
    private void AddWeekToEvents(MvxObservableCollection<CalendarDayViewModel> result, DateTime date)
    {
        // The whole week is skipped if any of its days already has a row in Events. Days are
        // compared by DayOfYear only, so the same day number in another year also counts.
        foreach (var dayweek in CalendarHelper.GetAllDaysOfWeek(date, FirstDayOfWeek))
        {
            if (Events.Safe().Any(s => s.Date.DayOfYear == dayweek.DayOfYear))
                return;
        }

        if (result != null)
        {
            // Placeholder rows without an event are dropped, so Events only gains real items.
            var vms = result.Safe().Where(s => s.Event != null).ToList();

            if (vms != null && vms.Any())
            {
                if (Events.Safe().Any())
                {
                    if (Events.Safe().LastOrDefault().Date < vms.First().Date)
                    {
                        Events.AddRange(vms);
                    }
                    else if (Events.Safe().Any())
                    {
                        if (Events.Safe().FirstOrDefault().Date > vms.Last().Date)
                        {
                            vms.AddRange(Events);
                            Events = new MvxObservableCollection<CalendarDayViewModel>(vms);
                        }
                        else
                        {
                            Events = new MvxObservableCollection<CalendarDayViewModel>(Events.Concat(vms).OrderBy(s => s.Date));
                        }
                    }
                }
                else
                {
                    Events = new MvxObservableCollection<CalendarDayViewModel>(vms);
                }

                Events.OrderByDescending(s => s.Date);

                if (DisplayMode != DisplayModeEnum.Timeline)
                    SelectedDateEvents = new MvxObservableCollection<CalendarDayViewModel>();
            }
        }
    }

    /// <summary>
    /// Opens the detail screen for the tapped day row.
    /// </summary>
    private async Task DoShowMore(CalendarDayViewModel vm)
    {
        await NavigationService.Instance.Navigate<CalendarDetailViewModel, CalendarDetailViewModel.Navigation>(new CalendarDetailViewModel.Navigation(vm), null, default);
    }

    /// <summary>
    /// Calendar to timeline always rebuilds the timeline at CurrentlySelectedDate. Timeline to
    /// calendar reselects that date only when Events has rows.
    /// </summary>
    private async Task DoChangeDisplayMode()
    {
        if (DisplayMode == DisplayModeEnum.Calendar)
        {
            DisplayMode = DisplayModeEnum.Timeline;
            await InitTimelineWeek(CurrentlySelectedDate);

            // Runs after the list has been rebuilt, so every row raises its changes for the new
            // mode.
            foreach (var item in SelectedDateEvents)
            {
                item.Event?.RaisePropertyChangedAfterDisplayUpdate(DisplayMode);
            }
        }
        else
        {
            DisplayMode = DisplayModeEnum.Calendar;
            if (Events != null && Events.Any())
            {
                await DoSelectDate(CurrentlySelectedDate);

                foreach (var item in Events)
                {
                    item.Event?.RaisePropertyChangedAfterDisplayUpdate(DisplayMode);
                }
            }
        }
    }

    /// <summary>
    /// Nothing changes unless the user confirms. The share is looked up in Events, then in
    /// SelectedDateEvents, by its EventId.
    /// </summary>
    public async Task DoRemoveScheduledShare(Guid eventId)
    {
        // Returns unless the confirmation dialog's BoolResult has Value true.
        if (!(await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(new GenericConfirmRemoveViewModel.Navigation(Eltaria.Mobile.EmbeddedResources.Calendar.TxtCancelConfirmLabel, Eltaria.Mobile.EmbeddedResources.Ui.TxtConfirmYesLabel, Ui.TxtConfirmNoLabel, false, true), null, default)).Value)
            return;

        var elementToRemove = Events.FirstOrDefault(s => s.Event?.ShareVm?.EventId == eventId)
            ?? SelectedDateEvents.Safe().FirstOrDefault(s => s.Event?.ShareVm?.EventId == eventId);
        if (elementToRemove != null && elementToRemove.Event != null)
        {
            // The post is needed for the cancel message; if it cannot be found, the method returns
            // before removing anything.
            var post = await PostService.Instance.GetByIdAsync(elementToRemove.Event.PostId, CancellationToken);

            if (post == null)
                return;

            if (elementToRemove?.Event != null)
            {
                // Publishes a ShareMessage in SCHEDULE_CANCELED mode whose ScheduleInfoSdo Id is
                // the share's EventId, then removes the row from Events. Remove has no effect when
                // the row was found only in SelectedDateEvents.
                EltariaMvxMessenger.Instance.Publish(new Core.MessageBus.Messages.SocialActions.ShareMessage(this, post, elementToRemove.Event.ShareVm.ShareTargetNetwork
                   , elementToRemove.Event.ShareVm.Comment, PostShareModePCL.SCHEDULE_CANCELED, false, false, null, string.Empty, null, new ScheduleInfoSdo()
                   {
                       Id = elementToRemove.Event.ShareVm.EventId
                   }, null), false);

                Events.Remove(elementToRemove);
            }

            // Searched again because the same share can also appear in the selected list, as a
            // separate row.
            elementToRemove = SelectedDateEvents.FirstOrDefault(s => s.Event?.ShareVm?.EventId == eventId);
            if (elementToRemove != null)
            {
                // In the timeline the row stays and only its event is cleared, so the day keeps
                // its slot in the continuous list.
                if (DisplayMode == DisplayModeEnum.Timeline)
                {
                    elementToRemove.Event = null;
                }
                else
                {
                    SelectedDateEvents.Remove(elementToRemove);
                }
            }

            // Raised by hand because in-place edits to the collections do not go through the
            // property setters.
            await RaisePropertyChanged(() => SelectedDateEvents);
            await RaisePropertyChanged(() => ShouldDisplayNoEventsLabel);
            await RaisePropertyChanged(() => Events);

            // Drops every cached entry whose key contains "Calendar", so later calendar requests
            // are not answered from cached data that still holds the share.
            await CacheService.Instance.ClearCacheThatContainsKeys(new List<string>()
            {
                "Calendar"
            });
        }
    }

    /// <summary>
    /// Called as the timeline scrolls back toward a date. If any day in the week of
    /// LastRequestedDate is no later than the day after the first row's date, more padding is
    /// prepended first. For example, a first row on 1 Jan and a week of 31 Dec to 6 Jan gives 31
    /// Dec &lt;= 2 Jan.
    /// </summary>
    public async Task DoLoadPreviousEvents(DateTime date)
    {
        var weekDays = CalendarHelper.GetAllDaysOfWeek(LastRequestedDate, FirstDayOfWeek).Safe().ToList();
        var firstDate = SelectedDateEvents.Safe().FirstOrDefault();

        if (weekDays?.Any(d => d.Date <= firstDate.Date.Date || d.Date <= firstDate.Date.Date.AddDays(1)) == true)
        {
            LoadPreviousYear();
            await RaisePropertyChanged(() => SelectedDateEvents);
            DidUpdateYears = true;
        }

        // A date inside the last requested week fetches nothing more.
        if (weekDays?.Any(d => d.Date == date.Date) == true)
        {
            return;
        }

        IsLoadingDay = true;

        LastRequestedDate = date;
        var weekEvents = await GetWeekDaysEvents(date);

        // Only on Android do fetched event rows also go into Events.
        if (EltariaApp.Instance.CurrentDevice.IsDroid)
        {
            AddWeekToEvents(weekEvents, date);
        }

        // Each fetched row is merged through SetupDay, which ignores placeholder rows that have no
        // event and no extra-item count.
        foreach (var item in weekEvents)
        {
            SetupDay(item);
        }

        IsLoadingDay = false;
    }

    /// <summary>
    /// Mirror of DoLoadPreviousEvents for forward scrolling: any day in the last requested week on
    /// or after the day before the last row's date appends more padding.
    /// </summary>
    public async Task DoLoadNextEvents(DateTime date)
    {
        var weekDays = CalendarHelper.GetAllDaysOfWeek(LastRequestedDate, FirstDayOfWeek).Safe().ToList();
        var lastDate = SelectedDateEvents.Safe().LastOrDefault();

        if (weekDays?.Any(d => d.Date >= lastDate.Date.Date || d.Date >= lastDate.Date.Date.AddDays(-1)) == true)
        {
            LoadNextYear();
            await RaisePropertyChanged(() => SelectedDateEvents);
            DidUpdateYears = true;
        }

        // Compares date parts only, so the time of the requested date does not matter.
        if (weekDays?.Any(d => d.Date.Date == date.Date) == true)
        {
            return;
        }

        IsLoadingDay = true;

        LastRequestedDate = date;
        var weekEvents = await GetWeekDaysEvents(date);

        if (EltariaApp.Instance.CurrentDevice.IsDroid)
        {
            AddWeekToEvents(weekEvents, date);
        }

        foreach (var item in weekEvents)
        {
            SetupDay(item);
        }

        IsLoadingDay = false;
    }

    /// <summary>
    /// Merges one fetched row into the timeline if it has an event or a nonzero extra-item count.
    /// It first looks for a row with the same share or UGC scheduled time, or, for an overflow row,
    /// the last row of that date if that row has no event; a match is replaced. Otherwise it falls
    /// back to the last row of the same date, and if that date is absent the item is dropped.
    /// </summary>
    private void SetupDay(CalendarDayViewModel item)
    {
        if (item.Event != null || item.AdditionalItemsCount != 0)
        {
            CalendarDayViewModel currentDay = null;
            if (item.Event?.ShareVm != null)
            {
                currentDay = SelectedDateEvents.Safe().FirstOrDefault(d => d.Event?.ShareVm?.ScheduledTime == item.Event?.ShareVm?.ScheduledTime);
            }
            else if (item.Event?.UGCVm != null)
            {
                currentDay = SelectedDateEvents.Safe().FirstOrDefault(d => d.Event?.UGCVm?.ScheduledTime == item.Event?.UGCVm?.ScheduledTime);
            }
            else if (item.Event == null)
            {
                var lastD = SelectedDateEvents.Safe().LastOrDefault(d =>
                {
                    return d.Date.Date == item.Date.Date;
                });

                // An overflow row only takes a slot that has no event, so it never overwrites a
                // real item.
                if (lastD?.Event == null)
                    currentDay = lastD;
            }

            if (currentDay != null)
            {
                var index = SelectedDateEvents.IndexOf(currentDay);
                if (index >= 0 && index < SelectedDateEvents.Safe().ToArray().Length)
                {
                    SelectedDateEvents[index] = item;
                    return;
                }
            }

            // For example, if a day holds only an empty placeholder, the placeholder is replaced;
            // if it holds event A, a new event B with a different time is inserted right after A.
            currentDay = SelectedDateEvents.Safe().LastOrDefault(d =>
            {
                return d.Date.Date == item.Date.Date;
            });

            if (currentDay != null)
            {
                var index = SelectedDateEvents.IndexOf(currentDay);
                if (index >= 0 && index < SelectedDateEvents.Safe().ToArray().Length)
                {
                    if (currentDay.Event == null)
                    {
                        SelectedDateEvents[index] = item;
                    }
                    else
                    {
                        SelectedDateEvents.Insert(index + 1, item);
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Loads three months, seeds the selected list with today's rows and then selects today in UTC.
    /// Exceptions are logged and not rethrown, and the finally block always clears the loading
    /// flags.
    /// </summary>
    public override async Task Initialize()
    {
        try
        {
            IsLoading = true;
            IsInit = true;
            this.IsBusy(true);

            await InitEvents();

            if (Events != null && Events.Any())
            {
                // Filters by day of month only, so rows with today's day number in the other
                // loaded months are included until DoSelectDate replaces the list.
                var currentEvents = Events.Where(s => s.Date.Day == DateTime.Now.Day);
                SelectedDateEvents = new MvxObservableCollection<CalendarDayViewModel>(currentEvents.ToList());
                CurrentlySelectedDate = DateTime.Now.ToUniversalTime();
                // Because IsLoading is still true here, DoSelectDate leaves IsLoadingDay false.
                await DoSelectDate(DateTime.Now.ToUniversalTime());
            }
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
        finally
        {
            IsInit = false;
            IsLoading = false;
            this.IsBusy(false);
        }
    }

    /// <summary>
    /// Combines the previous, current and next month in that order. A month that returns null or no
    /// items is skipped, and when all three do, Events is left empty.
    /// </summary>
    private async Task InitEvents()
    {
        var previousMonth = await CalendarService.Instance.GetCalendarForMonth(DateTime.Now.AddMonths(-1), CancellationToken);
        var currentMonth = await CalendarService.Instance.GetCalendarForMonth(DateTime.Now, CancellationToken);
        var nextMonth = await CalendarService.Instance.GetCalendarForMonth(DateTime.Now.AddMonths(1), CancellationToken);

        Events = new MvxObservableCollection<CalendarDayViewModel>();

        var events = new MvxObservableCollection<CalendarDayViewModel>();
        if (previousMonth != null && previousMonth.Any())
        {
            var vmsPrevious = await CalendarItemsToViewmodels(previousMonth, CancelShareCommand);
            // The previous month's collection becomes the instance that later months are appended
            // to.
            events = vmsPrevious;
        }

        if (currentMonth != null && currentMonth.Any())
        {
            var vmsCurrent = await CalendarItemsToViewmodels(currentMonth, CancelShareCommand);
            events.AddRange(vmsCurrent);
        }

        if (nextMonth != null && nextMonth.Any())
        {
            var vmsNext = await CalendarItemsToViewmodels(nextMonth, CancelShareCommand);
            events.AddRange(vmsNext);
        }

        // Assigned once, after all three months are combined, so the setter raises a single change
        // for the full set.
        Events = events;
    }

    /// <summary>
    /// Builds one or more rows for each day of the week. A day with no items gets one empty
    /// placeholder row. Otherwise the day gets one row per item, the last of which carries the
    /// count of the day's items not returned (ItemCount minus rows). If that count is positive, a
    /// final row with no event repeats it. For example, ItemCount 5 with 3 items gives counts 0, 0
    /// and 2, followed by an empty row with 2.
    /// </summary>
    private async Task<MvxObservableCollection<CalendarDayViewModel>> GetWeekDaysEvents(DateTime date)
    {
        var timeLineEvents = new MvxObservableCollection<CalendarDayViewModel>();
        var result = await CalendarService.Instance.GetCalendarForWeek(date, FirstDayOfWeek, CancellationToken);
        var weekDays = CalendarHelper.GetAllDaysOfWeek(date, FirstDayOfWeek).ToList();
        MvxObservableCollection<CalendarDayViewModel> vms = new MvxObservableCollection<CalendarDayViewModel>();

        if (result != null && result.Any())
        {
            vms = await CalendarItemsToViewmodels(result, CancelShareCommand);
        }

        foreach (var day in weekDays)
        {
            var vm = new CalendarDayViewModel(day);

            var vmDescrition = vms.Where(s => s.Date.Date == day.Date)?.ToList();
            if (vmDescrition == null || !vmDescrition.Any())
            {
                timeLineEvents.Add(vm);
            }
            else
            {
                // If the result has no entry for this day, the difference is null and the count
                // becomes 0.
                var itemRemaining = result.FirstOrDefault(r => r.Date.Date == day.Date)?.ItemCount - vmDescrition.Count;
                var itemRemainingCount = itemRemaining.GetValueOrDefault();
                int i = 0;

                foreach (var vmDesc in vmDescrition)
                {
                    int itemRemainingForThisDescription = 0;

                    if (i == vmDescrition.Count - 1)
                        itemRemainingForThisDescription = itemRemainingCount;

                    vm = new CalendarDayViewModel(day, vmDesc.Event, itemRemainingForThisDescription);
                    timeLineEvents.Add(vm);
                    i++;
                }

                var lastElem = timeLineEvents.LastOrDefault();
                if (lastElem?.AdditionalItemsCount > 0)
                {
                    // The cast selects the constructor overload that takes an item view model,
                    // here with no event.
                    timeLineEvents.Add(new CalendarDayViewModel(lastElem.Date, (CalendarItemViewModel)null, lastElem.AdditionalItemsCount));
                }
            }
        }

        return timeLineEvents;
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        CancelTasks();
        base.ViewDestroy(viewFinishing);
    }

    /// <summary>
    /// Calendar mode works from Events and a per-day list; Timeline treats SelectedDateEvents as
    /// one continuous list of days.
    /// </summary>
    public enum DisplayModeEnum
    {
        Calendar = 0,
        Timeline = 1,
    }
}
