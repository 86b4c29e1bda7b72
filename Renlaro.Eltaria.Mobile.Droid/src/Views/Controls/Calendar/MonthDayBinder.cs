using System;
using Com.Solvovia.Calendar.Core;
using Com.Solvovia.Calendar.View;
using Renlaro.Eltaria.Mobile.Droid.Fragments.Calendar;
using Org.Threeten.BP;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Calendar
{
    /// <summary>
    /// Binds the day cells of the month calendar: the day number, the selected day and the mark of
    /// days holding events. A tap on a day of the month selects it and is reported; once the last
    /// day of a month is bound, the month is reported as loaded.
    /// </summary>
    public class MonthDayBinder : DayBinderBase, IMonthDayBinder
    {
        readonly Action _onMonthLoaded;

        public MonthDayBinder(Action onMonthLoaded, Action<LocalDate> onDayClicked) : base(onDayClicked)
        {
            _onMonthLoaded = onMonthLoaded;
        }

        public void Bind(Java.Lang.Object container, Java.Lang.Object data)
        {
            if (container is not DayViewContainer dayContainer || data is not CalendarDay day)
                return;

            bool isMonthDate = day.Position == DayPosition.MonthDate;
            BindDay(dayContainer, day.Date, isMonthDate);

            if (isMonthDate && day.Date.PlusDays(1).MonthValue != day.Date.MonthValue)
                _onMonthLoaded?.Invoke();
        }

        public void SetHasEvents(DateTime date) => MarkEvents(date.ToLocalDate(), true);

        public void UpdateSelectedDate(LocalDate date, DayPosition position)
        {
            if (position == DayPosition.MonthDate)
                Select(date);
        }
    }
}
