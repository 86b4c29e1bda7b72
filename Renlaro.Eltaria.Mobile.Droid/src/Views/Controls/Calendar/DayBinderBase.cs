/*
 * Shared base for the calendar day binders. It makes a clickable container for each day view,
 * records which container currently shows which date, and redraws only the affected containers
 * when the selection or the set of event days changes. Subclasses call BindDay as cells are bound,
 * and Select, MarkEvents and ClearEvents as state changes; all drawing goes through Refresh, which
 * reads the theme colours each time.
 */
using System.Collections.Generic;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Theme;
using Org.Threeten.BP;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Calendar
{
    /// <summary>
    /// What the month and week day binders share: the selected day, the days marked as holding
    /// events, and the cells bound to each day, which are redrawn when their day's state changes.
    /// Only days of the calendar's own range can be selected or tapped.
    /// </summary>
    public abstract class DayBinderBase : Java.Lang.Object
    {
        readonly HashSet<LocalDate> _eventDays = new HashSet<LocalDate>();
        /// <summary>
        /// Only the latest cell for each date is kept. When a day's state changes while its cell is
        /// off screen, only the state is updated, and the cell shows it once it is bound again.
        /// </summary>
        readonly Dictionary<LocalDate, DayViewContainer> _boundCells = new Dictionary<LocalDate, DayViewContainer>();
        readonly System.Action<LocalDate> _onDayClicked;

        protected DayBinderBase(System.Action<LocalDate> onDayClicked)
        {
            _onDayClicked = onDayClicked;
        }

        /// <summary>
        /// This is null until the first selection, so at first no day is highlighted.
        /// </summary>
        protected LocalDate SelectedDate { get; private set; }

        public Java.Lang.Object Create(View view)
        {
            var container = new DayViewContainer(view);
            // The handler reads the container's date when the tap happens, so a recycled cell
            // reports the day it shows now.
            view.Click += (sender, e) =>
            {
                if (container.Date != null && container.IsInRange)
                {
                    Select(container.Date);
                    _onDayClicked?.Invoke(container.Date);
                }
            };
            return container;
        }

        /// <summary>
        /// The old entry is removed only while the map still points at this same cell, because
        /// another cell may already have been bound to the old date.
        /// </summary>
        protected void BindDay(DayViewContainer container, LocalDate date, bool isInRange)
        {
            // A recycled cell no longer shows the day it was bound to before.
            if (container.Date != null && _boundCells.TryGetValue(container.Date, out var previous) && ReferenceEquals(previous, container))
                _boundCells.Remove(container.Date);

            container.Date = date;
            container.IsInRange = isInRange;
            _boundCells[date] = container;
            Refresh(container);
        }

        protected void Select(LocalDate date)
        {
            var previous = SelectedDate;
            SelectedDate = date;
            // The previous date may be null or have no bound cell; RefreshDay then does nothing.
            RefreshDay(previous);
            RefreshDay(date);
        }

        protected void MarkEvents(LocalDate date, bool hasEvents)
        {
            if (date == null)
                return;
            // Add and Remove return false when nothing changes, so marking a day that is already
            // marked, or unmarking one that is not, redraws nothing.
            if (hasEvents ? _eventDays.Add(date) : _eventDays.Remove(date))
                RefreshDay(date);
        }

        protected void ClearEvents()
        {
            // The days are copied before clearing so that the days which lost their marker can
            // still be redrawn.
            var days = new List<LocalDate>(_eventDays);
            _eventDays.Clear();
            foreach (var day in days)
                RefreshDay(day);
        }

        void RefreshDay(LocalDate date)
        {
            if (date != null && _boundCells.TryGetValue(date, out var container))
                Refresh(container);
        }

        void Refresh(DayViewContainer container)
        {
            var date = container.Date;
            // A day outside the range is never shown as selected, even when it equals
            // SelectedDate.
            bool isSelected = container.IsInRange && date != null && date.Equals(SelectedDate);

            if (container.DayText != null)
            {
                container.DayText.Text = date?.DayOfMonth.ToString();
                // Days of the neighbouring months are shown faded and cannot be picked.
                container.DayText.Alpha = container.IsInRange ? 1f : 0.3f;
                container.DayText.SetTextColor((isSelected ? ThemeService.Instance.PrimaryForegroundColor : ThemeService.Instance.ViewsForegroundColor).ToAndroidColor());
                container.DayText.Background = isSelected ? ThemeHelper.GetCircleDrawable(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor()) : null;
            }

            if (container.EventView != null)
            {
                // The marker is made Invisible, not Gone, so its space stays and the day number
                // does not shift.
                container.EventView.Visibility = container.IsInRange && date != null && _eventDays.Contains(date) ? ViewStates.Visible : ViewStates.Invisible;
                container.EventView.Background = ThemeHelper.GetCircleDrawable(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
            }
        }
    }
}
