using System;
using Com.Solvovia.Calendar.Core;
using Com.Solvovia.Calendar.View;
using Org.Threeten.BP;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Calendar
{
    /// <summary>
    /// Binds the day cells of the week calendar: the day number, the selected day and the mark of
    /// days holding events. A tap on a day of the calendar's range selects it and is reported.
    /// </summary>
    public class WeekDayBinder : DayBinderBase, IWeekDayBinder
    {
        public WeekDayBinder(Action<LocalDate> onWeekDayClicked) : base(onWeekDayClicked)
        {
        }

        public void Bind(Java.Lang.Object container, Java.Lang.Object data)
        {
            if (container is DayViewContainer dayContainer && data is WeekDay day)
                BindDay(dayContainer, day.Date, day.Position == WeekDayPosition.RangeDate);
        }

        /// <summary>
        /// Forgets every day marked as holding events, before the shown week is marked again.
        /// </summary>
        public void ResetInit() => ClearEvents();

        public void SetHasEvents(LocalDate date) => MarkEvents(date, true);

        public void ResetEvent(LocalDate date) => MarkEvents(date, false);

        public void UpdateSelectedDate(LocalDate date, WeekDayPosition position)
        {
            if (position == WeekDayPosition.RangeDate)
                Select(date);
        }
    }
}
