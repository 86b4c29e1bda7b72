/*
 * Drives a calendar screen that has two modes: a month grid, or a week strip above a scrolling
 * list of events. View-model property changes, taps and scrolls on either calendar, and scrolling
 * of the event list all feed into one selected date on the view model. From that date the fragment
 * updates the title, the highlighted day, the list position and the loading of more events. The
 * event-list scroll listener is created in OnViewModelSet and attached only once the view model
 * reports the timeline as initialised. InitView must run before any of the calendar callbacks,
 * because they use the views it looks up.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Fragments.Calendar;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Calendar;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Calendar;
using MvvmCross.DroidX.RecyclerView;
using Com.Jakewharton.Threetenabp;
using Com.Solvovia.Calendar.Core;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Org.Threeten.BP;
using Org.Threeten.BP.Format;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Calendar;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using AndroidX.Activity;
using Eltaria.Mobile.Logger;
using MvvmCross.Commands;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Calendar
{
    
    /// <summary>
    /// Fragment shown inside the root view model's content frame; it keeps references to the views
    /// it finds in InitView and drops them again in OnDestroyView.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, 2130772021, 2130771969, 2130771968, 2130772027)]
    [global::Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.calendar.CalendarFragment")]
    internal class CalendarFragment : FragmentBase<CalendarViewModel>
    {
        protected override int FragmentId => Resource.Layout.view_info_calendar;

        protected override int SelectedMenuEntryId => Resource.Id.nav_calendar;

        /// <summary>
        /// Month and year title above the calendars, rewritten whenever the visible month or week
        /// changes.
        /// </summary>
        TextView _title;
        Com.Solvovia.Calendar.View.CalendarView _calendarView;
        Com.Solvovia.Calendar.View.WeekCalendarView _weekCalendarView;
        MvxRecyclerView _eventsList;
        /// <summary>
        /// Listener on the event list that calls back into LoadNextEvents, LoadPreviousEvents and
        /// ChangeDateOnListScroll; it is nulled in OnDestroyView and rebuilt by InitTimeline when
        /// needed.
        /// </summary>
        CalendarOnScrollListener _scrollListener;

        /// <summary>
        /// Set while ChangeDateOnListScroll moves the week strip; if ScrollToCurrentlySelectedDate
        /// sees it set, it clears it and skips one list jump instead of moving the list.
        /// </summary>
        bool isAutoScrolling = false;

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(global::Eltaria.Mobile.EmbeddedResources.Calendar.TxtTitleLabel);
        }

        /// <summary>
        /// Subscribes before building the listener, so property changes raised from here on reach
        /// ViewModel_PropertyChanged.
        /// </summary>
        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            InitScrollListener();
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new event set only refreshes the day markers on whichever calendar is active.
            if (e.PropertyName == nameof(ViewModel.Events))
                InitEvents();
            
            // When the timeline finishes initialising, the markers are refreshed and then the list
            // listener is attached or detached to match.
            if (e.PropertyName == nameof(ViewModel.DidInitTimeline))
            {
                InitEvents();
                InitTimeline();
            }

            if (e.PropertyName == nameof(ViewModel.DisplayMode))
            {
                if (ViewModel.DisplayMode == CalendarViewModel.DisplayModeEnum.Calendar)
                {
                    _eventsList?.RemoveOnScrollListener(null);
                }
            }
        }

        /// <summary>
        /// Rebuilds the listener if OnDestroyView cleared it, then attaches it only while
        /// DidInitTimeline is true and jumps the list to the selected date; otherwise it detaches
        /// the listener.
        /// </summary>
        void InitTimeline()
        {
            if (_scrollListener == null)
                InitScrollListener();

            if (ViewModel.DidInitTimeline)
            {
                _eventsList?.AddOnScrollListener(_scrollListener);
                ScrollToCurrentlySelectedDate(false);
            }
            else
            {
                _eventsList?.RemoveOnScrollListener(_scrollListener);
            }
        }

        void InitScrollListener()
        {
            _scrollListener = new CalendarOnScrollListener(LoadNextEvents, LoadPreviousEvents, ChangeDateOnListScroll);
        }

        /// <summary>
        /// Each update method checks the display mode itself, so calling both is harmless: only the
        /// calendar that is showing changes.
        /// </summary>
        void InitEvents()
        {
            UpdateMonthEvents();
            UpdateWeekEvents();
        }

        /// <summary>
        /// Only adds markers: each event date is flagged on the month binder and nothing is
        /// cleared, so dates flagged earlier stay flagged.
        /// </summary>
        void UpdateMonthEvents()
        {
            if (ViewModel?.Events?.Safe()?.Any() == true)
            {
                if (_calendarView != null && ViewModel.DisplayMode == CalendarViewModel.DisplayModeEnum.Calendar)
                {
                    if (_calendarView.DayBinder is MonthDayBinder binder)
                    {
                        foreach (var day in ViewModel.Events)
                        {
                            binder.SetHasEvents(day.Date);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the week strip: it notifies the adapter, resets the binder, then sets or
        /// clears the marker for each day of the first visible week by matching event dates against
        /// that day.
        /// </summary>
        void UpdateWeekEvents()
        {
            if (ViewModel?.Events?.Safe()?.Any() == true)
            {
                if (_weekCalendarView != null && ViewModel.DisplayMode == CalendarViewModel.DisplayModeEnum.Timeline)
                {
                    _weekCalendarView.GetAdapter()?.NotifyDataSetChanged();

                    if (_weekCalendarView.DayBinder is WeekDayBinder binder)
                    {
                        binder.ResetInit();

                        var currentWeek = _weekCalendarView.FindFirstVisibleWeek();
                        if(currentWeek != null)
                        {
                            foreach (var day in currentWeek.Days) {
                                // Compares the date part of each event with the day, so an event
                                // at any time on that day counts.
                                if (ViewModel.Events.Safe().Any(s => s.Date.Date.Equals(day.Date.ToDateTime())))
                                {
                                    binder.SetHasEvents(day.Date);
                                }
                                else
                                {
                                    binder.ResetEvent(day.Date);
                                }
                            }
                        }
                    }
                }
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if (view == null)
                return;

            // The back callback is registered against the view lifecycle, so it goes away with
            // this view.
            if (Activity is RootActivity parentActivity)
            {
                _onBackPressedCallback = new BackToFirstLevelNavigationCallback(parentActivity, true);
                parentActivity.OnBackPressedDispatcher.AddCallback(ViewLifecycleOwner, _onBackPressedCallback);
            }       

            InitView();
        }

        /// <summary>
        /// Builds the whole screen; the ThreeTen library is initialised before the YearMonth and
        /// LocalDate calls below use it.
        /// </summary>
        void InitView()
        {
            AndroidThreeTen.Init(Activity.Application);

            // Both calendars cover a window of 12 months back and 12 months ahead of the current
            // month.
            YearMonth currentMonth = YearMonth.Now().MinusMonths(12);
            YearMonth endMonth = YearMonth.Now().PlusMonths(12);
            // The first day of the week comes from the device culture and is shared by both
            // calendars, their headers and the view model.
            System.DayOfWeek firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            // Selection starts at now, so the first title and scroll positions show today.
            ViewModel.CurrentlySelectedDate = DateTime.Now;

            _calendarView = View.FindViewById<Com.Solvovia.Calendar.View.CalendarView>(Resource.Id.calendarView);
            _calendarView.DayBinder = new MonthDayBinder(OnMonthLoaded, OnDayClicked);
            _calendarView.MonthHeaderBinder = new Controls.Calendar.MonthHeaderBinder(firstDayOfWeek.ToDayOfWeek());
            _calendarView.Setup(currentMonth, endMonth, firstDayOfWeek.ToDayOfWeek());
            _calendarView.ScrollToDate(LocalDate.Now());
            _calendarView.DaySize = Com.Solvovia.Calendar.View.DaySize.SeventhWidth;

            _weekCalendarView = View.FindViewById<Com.Solvovia.Calendar.View.WeekCalendarView>(Resource.Id.weekCalendarView);
            _weekCalendarView.WeekScrollListener = new WeekScrollListener(OnWeekScrolled);
            _weekCalendarView.DayBinder = new WeekDayBinder(OnWeekDayClicked);
            _weekCalendarView.WeekHeaderBinder = new Controls.Calendar.MonthHeaderBinder(firstDayOfWeek.ToDayOfWeek());
            // The week strip starts on the first day of the start month and ends on the last day
            // of the end month, so it covers the same window as the month grid.
            _weekCalendarView.Setup(currentMonth.AtDay(1), endMonth.AtEndOfMonth(), firstDayOfWeek.ToDayOfWeek());
            ViewModel.FirstDayOfWeek = firstDayOfWeek;

            // Shows only the calendar for the current mode and scrolls it to the selected date.
            SetCalendarVisibility(ViewModel.DisplayMode == CalendarViewModel.DisplayModeEnum.Calendar);

            _title = View.FindViewById<TextView>(Resource.Id.txtTitle);
            if (_title != null)
            {
                _title.FormatViewTitle(15);
                _title.SetTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
                // Formats as abbreviated month plus four-digit year from the selected date.
                _title.Text = DateTimeFormatter.OfPattern("MMM yyyy").Format(ViewModel.CurrentlySelectedDate.ToLocalDate().GetYearMonth());
            }

            View titleContainer = View.FindViewById<View>(Resource.Id.layoutTitle);
            titleContainer.SetBackgroundColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());

            _eventsList = View.FindViewById<MvxRecyclerView>(Resource.Id.listView);
            if (_eventsList != null)
            {
                // The adapter gets the three row layouts' styling sets and the view model's edit,
                // share and detail commands.
                _eventsList.Adapter = new CalendarEventAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet(new System.Collections.Generic.Dictionary<int, Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingSet>()))
                {
                    GoToEditPostCommand = ViewModel.GoToPostEditCommand,
                    GoToSharePostCommand = ViewModel.GoToPostShareCommand,
                    GoToDetailCommand = ViewModel.ShowMoreCommand
                };
                // Called here because the list exists only from this point; the earlier listener
                // setup could not attach to it yet.
                InitTimeline();
            }

            View noStackEvents = View.FindViewById<View>(Resource.Id.layoutNoStackEvent);
            noStackEvents.Background = ThemeHelper.GetRadiusCornerDrawable(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), 40);

            TextView txtNoStackEvents = View.FindViewById<TextView>(Resource.Id.txtNoStackEvent);
            txtNoStackEvents.Text = global::Eltaria.Mobile.EmbeddedResources.Calendar.TxtNoScheduleLabel;
            txtNoStackEvents.FormatViewText(TypefaceStyle.Normal, 15);

            ProgressBar spinner = View.FindViewById<ProgressBar>(Resource.Id.spinner);
            // Printing the ARGB value as hex and parsing it back as HexNumber yields the same int;
            // an 8-digit value such as FF000000 comes back as the negative int it started as.
            spinner.IndeterminateDrawable.SetTint(int.Parse(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor().ToArgb().ToString("X"), System.Globalization.NumberStyles.HexNumber));

            // Draws markers for any events that were already loaded before the views existed.
            InitEvents();
        }

        public void OnDayClicked(LocalDate date)
        {
            ViewModel.SelectDateCommand.Execute(date.ToDateTime());
        }

        /// <summary>
        /// The month scroll listener is added only after the first month has loaded and only once,
        /// so OnMonthScrolled does not fire while the grid is first set up.
        /// </summary>
        public void OnMonthLoaded()
        {
            InitEvents();

            if (_calendarView.MonthScrollListener == null)
                _calendarView.MonthScrollListener = new MonthScrollListener(OnMonthScrolled);
        }

        /// <summary>
        /// Tapping a day in the week strip makes it the selected date and moves the event list to
        /// it.
        /// </summary>
        public void OnWeekDayClicked(LocalDate date)
        {
            ViewModel.CurrentlySelectedDate = date.ToDateTime();
            ScrollToCurrentlySelectedDate(smoothScroll: true);
        }

        void ScrollToCurrentlySelectedDate(bool smoothScroll)
        {
            // The adapter works out the row position for the selected date; -1 means it has no row
            // for it and nothing moves.
            if(_eventsList?.Adapter is CalendarEventAdapter listAdapter)
            {
                listAdapter.SetCurrentDate(ViewModel.CurrentlySelectedDate);
                var currentDatePosition = listAdapter.GetCurrentDatePosition();

                if (currentDatePosition != -1)
                {
                    // An auto-scroll flag left over from ChangeDateOnListScroll is used up here by
                    // skipping this one jump.
                    if (isAutoScrolling)
                    {
                        isAutoScrolling = false;
                    }
                    else
                    {
                        if (_eventsList?.GetLayoutManager() is CatchExceptionLinearLayoutManager layoutManager)
                        {
                            // Offset 0 places the date's row at the top of the list.
                            layoutManager.ScrollToPositionWithOffset(currentDatePosition, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the selected date if it falls in the newly shown week, judged by matching a
        /// RangeDate WeekDay built from it; otherwise the first day of the week becomes the
        /// selected date.
        /// </summary>
        public async void OnWeekScrolled(Com.Solvovia.Calendar.Core.Week week)
        {
            LocalDate vmDate = ViewModel.CurrentlySelectedDate.ToLocalDate();
            LocalDate date;
            if (week.Days.Contains(new WeekDay(vmDate, WeekDayPosition.RangeDate)))
            {
                date = vmDate;
            } 
            else
            {
                date = week.Days.First().Date;
            }

            if (_title != null)
            {
                _title.Text = DateTimeFormatter.OfPattern("MMM yyyy").Format(date.GetYearMonth());
            }

            ViewModel.CurrentlySelectedDate = date.ToDateTime();

            // Compares against the last date the view model requested, so scrolling forward past
            // it loads later events and scrolling back before it loads earlier ones.
            if (date.IsAfter(ViewModel.LastRequestedDate.ToLocalDate()))
            {
                LoadNextEvents(date.ToDateTime());
            }
            else if (date.IsBefore(ViewModel.LastRequestedDate.ToLocalDate()))
            {
                LoadPreviousEvents(date.ToDateTime());
            }
            
            // Markers are redrawn and the highlight moved after the date changes, so both match
            // the week now showing.
            UpdateWeekEvents();
            
            ((WeekDayBinder)_weekCalendarView.DayBinder).UpdateSelectedDate(date, WeekDayPosition.RangeDate);
        }

        /// <summary>
        /// Runs when the event list scrolls to a new date; the list listener is detached during the
        /// update so that moving the week strip does not start another list scroll.
        /// </summary>
        public void ChangeDateOnListScroll(DateTime date)
        {
            if (ViewModel != null && _eventsList != null && _weekCalendarView != null)
            {
                isAutoScrolling = true;
                _eventsList.RemoveOnScrollListener(_scrollListener);

                ViewModel.CurrentlySelectedDate = date;
                LocalDate dateTime = date.ToLocalDate();

                // The week strip scrolls only when the date lies before the first visible day or
                // after the last one; otherwise it just moves the highlight inside the visible
                // week.
                if (_weekCalendarView.FindFirstVisibleDay().Date.IsAfter(dateTime) ||
                    _weekCalendarView.FindLastVisibleDay().Date.IsBefore(dateTime))
                {
                    _weekCalendarView.ScrollToWeek(dateTime);
                }
                else
                {
                    ((WeekDayBinder)_weekCalendarView.DayBinder).UpdateSelectedDate(date.ToLocalDate(), WeekDayPosition.RangeDate);
                }
                
                isAutoScrolling = false;
                _eventsList.AddOnScrollListener(_scrollListener);
            }
        }

        /// <summary>
        /// Loads only when the date is on or after LastRequestedDate. TimeSpan.Days drops the part
        /// of a day, so with LastRequestedDate on the 10th: the 12th gives -2 and loads, the 8th
        /// gives 2 and is skipped, and 20 hours later gives 0 and loads.
        /// </summary>
        public async void LoadNextEvents(DateTime date)
        {
            var toMaxDate = (ViewModel.LastRequestedDate - date).Days;
            if(toMaxDate <= 0)
            {
                await ViewModel.LoadNextEventsCommand.ExecuteAsync(date);
            }
        }

        /// <summary>
        /// Mirror of LoadNextEvents: loads only when the date is on or before LastRequestedDate,
        /// and a gap of less than a whole day also counts as 0.
        /// </summary>
        public async void LoadPreviousEvents(DateTime date)
        {
            var toMinDate = (date - ViewModel.LastRequestedDate).Days;
            if (toMinDate <= 0)
            {
                await ViewModel.LoadPreviousEventsCommand.ExecuteAsync(date);
            }
        }

        /// <summary>
        /// Returns at once while the view model is null or still initialising, so scrolls during
        /// setup change nothing.
        /// </summary>
        public void OnMonthScrolled(Com.Solvovia.Calendar.Core.CalendarMonth month)
        {
            if (ViewModel?.IsInit ?? true)
                return;

            if(_title != null)
            {
                _title.Text = DateTimeFormatter.OfPattern("MMM yyyy").Format(month.YearMonth);
            }
            // Starts from the first day of the month scrolled to.
            DateTime date = new DateTime(month.YearMonth.Year, month.YearMonth.MonthValue, 1);

            LocalDate now = LocalDate.Now();

            // Prefers the selected date if it lies in that month. Otherwise it uses today, when
            // today falls later in the same month. Example: scrolling to the current month on its
            // 15th with another month selected gives today; scrolling to any other month gives the
            // 1st.
            if (month.YearMonth.Equals(ViewModel.CurrentlySelectedDate.ToLocalDate().GetYearMonth()))
            {
                date = ViewModel.CurrentlySelectedDate;
            }
            else if (now.IsAfter(date.ToLocalDate()) && now.GetYearMonth().Equals(date.ToLocalDate().GetYearMonth()))
            {
                date = LocalDate.Now().ToDateTime();
            }

            // Matches on month number alone, so events in the same month of a different year also
            // cause a redraw.
            var isCurrentMonth = ViewModel?.Events?.Safe()?.Any(s => s.Date.Month == date.Month) ?? false;
            if (isCurrentMonth)
            {
                InitEvents();
            }
            
            // Both commands get the chosen date; then the grid highlight moves to it as a month
            // date.
            ViewModel.MonthSelectedCommand.ExecuteAsync(date);
            ViewModel.SelectDateCommand.ExecuteAsync(date);

            ((MonthDayBinder)_calendarView.DayBinder).UpdateSelectedDate(date.ToLocalDate(), DayPosition.MonthDate);
        }

        /// <summary>
        /// Adds the calendar button to the shared action bar; the timeline icon is set here only in
        /// Timeline mode.
        /// </summary>
        public override void OnCreateMenu(IMenu p0, MenuInflater p1)
        {
            if (Activity is RootActivity parentActivity)
            {
                var bar = new EltariaActionBarBuilder().ShowCalendarButton(true).Build();
                parentActivity.FormatEltariaMenu(bar);

                IMenuItem item = ((RootActivity)Activity)?.OptionsMenu?.FindItem(Resource.Id.optionsMenuTimelineType);
                if(item != null && ViewModel.DisplayMode == CalendarViewModel.DisplayModeEnum.Timeline)
                    InitIcon(item);
            }
            
        }

        /// <summary>
        /// Toggling the mode clears the selected day's events, switches the mode, swaps the icon
        /// and shows the other calendar; true is returned for every item.
        /// </summary>
        public override bool OnMenuItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.optionsMenuTimelineType)
            {
                ViewModel.SelectedDateEvents.Clear();
                ViewModel.ChangeDisplayModeCommand.Execute();
                InitIcon(item);
                SetCalendarVisibility(ViewModel.DisplayMode == CalendarViewModel.DisplayModeEnum.Calendar);
            }
            return true;
        }

        /// <summary>
        /// The icon shows the current mode: the month icon for Calendar, the stream icon for
        /// Timeline. It is then tinted with the top-menu foreground colour, using the same hex
        /// round trip as the spinner.
        /// </summary>
        void InitIcon(IMenuItem item)
        {
            if(ViewModel.DisplayMode == CalendarViewModel.DisplayModeEnum.Calendar)
            {
                item.SetIcon(Resource.Drawable.ic_view_month_24);
            }
            else if(ViewModel.DisplayMode == CalendarViewModel.DisplayModeEnum.Timeline)
            {
                item.SetIcon(Resource.Drawable.ic_view_stream_24);
            }

            item.Icon.SetTint(int.Parse(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor().ToArgb().ToString("X"), System.Globalization.NumberStyles.HexNumber));
        }

        /// <summary>
        /// Exactly one calendar is visible, and the one shown is scrolled to the selected date, so
        /// switching modes keeps the same date in view.
        /// </summary>
        void SetCalendarVisibility(bool showMonthCalendar)
        {
            if (showMonthCalendar)
            {
                _calendarView.Visibility = ViewStates.Visible;
                _weekCalendarView.Visibility = ViewStates.Gone;
                _calendarView.ScrollToDate(ViewModel.CurrentlySelectedDate.ToLocalDate());
            }
            else
            {
                _calendarView.Visibility = ViewStates.Gone;
                _weekCalendarView.Visibility = ViewStates.Visible;
                _weekCalendarView.ScrollToWeek(ViewModel.CurrentlySelectedDate.ToLocalDate());
            }
        }

        /// <summary>
        /// Detaches the listener before releasing the list; nulling the listener makes InitTimeline
        /// build a fresh one for the next view.
        /// </summary>
        public override void OnDestroyView()
        {
            _title = null;
            _calendarView = null;
            _weekCalendarView = null;
            if (_eventsList != null)
            {
                _eventsList.RemoveOnScrollListener(_scrollListener);
            }
            _eventsList = null;
            _scrollListener = null;
            
            base.OnDestroyView();
        }

        /// <summary>
        /// Fills the given dictionary with one styling set per event row layout (share, user post,
        /// empty) and returns the same instance; Dictionary.Add throws if a layout key is already
        /// present.
        /// </summary>
        System.Collections.Generic.IDictionary<int, Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingSet>
        GetStaticBindingSet(System.Collections.Generic.Dictionary<int, Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingSet> bindingSetDictionnary)
        {
            GetEventShareBindingSet(bindingSetDictionnary);
            GetEventUgcBindingSet(bindingSetDictionnary);
            GetEventEmptyBindingSet(bindingSetDictionnary);

            return bindingSetDictionnary;
        }

        /// <summary>
        /// Styling for the share row layout: card background, text sizes and weights, the view
        /// button's rounded background and colours, the description colour, the date colour and the
        /// spacer colour.
        /// </summary>
        private static void GetEventShareBindingSet(System.Collections.Generic.Dictionary<int, Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingSet> staticBindingSetDictionary)
        {
            Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingSet bindingSet =
                new Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingSet();

            bindingSet
                .Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.card_view)
                .Do(cardView =>
                {
                    cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                });
            bindingSet
                .Bind<TextView>(Resource.Id.tvCommentsCount)
                .Do(textView =>
                {
                    textView.FormatViewText(TypefaceStyle.Normal, 13);
                });
            bindingSet
                .Bind<TextView>(Resource.Id.btnView)
                .Do(textView =>
                {
                    textView.FormatViewText(TypefaceStyle.Normal, 15);
                    textView.Background = ThemeHelper.GetRadiusCornerDrawable(ThemeService.Instance.EditBackgroundColor.ToAndroidColor(), 16);
                    textView.SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());
                });
            bindingSet
                .Bind<TextView>(Resource.Id.tvOwnerName)
                .Do(textView =>
                {
                    textView.FormatViewText(TypefaceStyle.Bold, 15);
                });
            bindingSet
                .Bind<TextView>(Resource.Id.tvOwnerNickname)
                .Do(textView =>
                {
                    textView.FormatViewText(TypefaceStyle.Normal, 13);
                });
            
            bindingSet
                .Bind<TextView>(Resource.Id.post_desc_tv)
                .Do(textView =>
                {
                    textView.FormatViewText(TypefaceStyle.Normal, 13);
                    textView.SetTextColor(Android.Graphics.Color.Red);
                });
            bindingSet
                .Bind<TextView>(Resource.Id.tvPostDate)
                .Do(textView =>
                {
                    textView.FormatViewTextDateTime();
                    textView.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                });

            bindingSet
                .Bind<View>(Resource.Id.view_spacer)
                .Do(view =>
                {
                    view.SetBackgroundColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                });

            staticBindingSetDictionary.Add(Resource.Layout.view_post_calendar_item_share, bindingSet);
        }

        /// <summary>
        /// Styling for the user-post row layout; it is the share set without the view button and
        /// the description.
        /// </summary>
        private static void GetEventUgcBindingSet(System.Collections.Generic.Dictionary<int, Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingSet> staticBindingSetDictionary)
        {
            Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingSet bindingSet =
                new Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingSet();
            
            bindingSet
                .Bind<AndroidX.CardView.Widget.CardView>(Resource.Id.card_view)
                .Do(cardView =>
                {
                    cardView.SetCardBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
                });
            bindingSet
                .Bind<TextView>(Resource.Id.tvCommentsCount)
                .Do(textView =>
                {
                    textView.FormatViewText(TypefaceStyle.Normal, 13);
                });
            bindingSet
                .Bind<TextView>(Resource.Id.tvOwnerName)
                .Do(textView =>
                {
                    textView.FormatViewText(TypefaceStyle.Bold, 15);
                });
            bindingSet
                .Bind<TextView>(Resource.Id.tvOwnerNickname)
                .Do(textView =>
                {
                    textView.FormatViewText(TypefaceStyle.Normal, 13);
                });
            bindingSet
                .Bind<TextView>(Resource.Id.tvPostDate)
                .Do(textView =>
                {
                    textView.FormatViewTextDateTime();
                    textView.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                });
            bindingSet
                .Bind<View>(Resource.Id.view_spacer)
                .Do(view =>
                {
                    view.SetBackgroundColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                });

            staticBindingSetDictionary.Add(Resource.Layout.view_post_calendar_item_ugc, bindingSet);
        }

        /// <summary>
        /// Styling for the empty row layout: the date and spacer colours, plus date-style text
        /// formatting on the unavailable-event and menu buttons.
        /// </summary>
        private static void GetEventEmptyBindingSet(System.Collections.Generic.Dictionary<int, Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingSet> staticBindingSetDictionary)
        {
            Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingSet bindingSet =
                new Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingSet();
            
            bindingSet
                .Bind<TextView>(Resource.Id.tvPostDate)
                .Do(textView =>
                {
                    textView.FormatViewTextDateTime();
                    textView.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                });
            bindingSet
                .Bind<View>(Resource.Id.view_spacer)
                .Do(view =>
                {
                    view.SetBackgroundColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                });
            bindingSet
                .Bind<TextView>(Resource.Id.btnUnavailableEvent)
                .Do(textView =>
                {
                    textView.FormatViewTextDateTime();
                });
            bindingSet
                .Bind<TextView>(Resource.Id.btnMenu)
                .Do(textView =>
                {
                    textView.FormatViewTextDateTime();
                    textView.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                });

            staticBindingSetDictionary.Add(Resource.Layout.view_post_calendar_item_empty, bindingSet);
        }
    }
}
