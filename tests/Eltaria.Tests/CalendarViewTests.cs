/*
 * Checks the calendar library's month layout and its scrolling week view. The month test builds
 * February 2024 with two first-day and out-date styles and reads cells from the weeks, which are
 * also flattened into one list. The week test sets up a view over a date range and reads the
 * visible days. It then scrolls twice within one week and checks that the listener hears a single
 * new week.
 */
using Com.Solvovia.Calendar.Core;
using Com.Solvovia.Calendar.Data;
using Com.Solvovia.Calendar.View;
using Kotlin.Jvm.Functions;
using Org.Threeten.BP;
using Xunit;
using DayOfWeek = Org.Threeten.BP.DayOfWeek;

namespace Eltaria.Tests
{
    /// <summary>
    /// The calendar's own layout of months and weeks (Com.Solvovia.Calendar).
    /// </summary>
    public class CalendarViewTests
    {
        [Fact]
        public void MonthData_LaysTheMonthInWholeWeeks_WithInAndOutDates()
        {
            // February 2024 begins on a Thursday and has 29 days.
            var month = new MonthData(YearMonth.Of(2024, 2), DayOfWeek.Monday, OutDateStyle.EndOfRow).CalendarMonth;
            // Flattened row by row, so a cell's index is 7 × row + column. With Monday first, 29,
            // 30 and 31 January fill indexes 0–2, so 1 February lands at index 3. Those 32 days
            // are padded to 35, which puts 3 March, the last out-date, at index 34.
            var days = month.WeekDays.SelectMany(w => w).ToList();

            Assert.Equal(5, month.WeekDays.Count);
            Assert.All(month.WeekDays, w => Assert.Equal(7, w.Count));
            Assert.Equal(new CalendarDay(LocalDate.Of(2024, 1, 29), DayPosition.InDate), days[0]);
            Assert.Equal(new CalendarDay(LocalDate.Of(2024, 2, 1), DayPosition.MonthDate), days[3]);
            Assert.Equal(new CalendarDay(LocalDate.Of(2024, 3, 3), DayPosition.OutDate), days[34]);
            Assert.Equal(29, days.Count(d => d.Position.Equals(DayPosition.MonthDate)));

            // Weeks from Sunday, filled to six rows.
            var grid = new MonthData(YearMonth.Of(2024, 2), DayOfWeek.Sunday, OutDateStyle.EndOfGrid).CalendarMonth;
            // With Sunday first, 28 January leads the grid: 4 in-dates plus 29 days make 33 cells.
            // EndOfGrid pads these to 6 rows (42 cells), so the last cell, index 41 at [5][6], is
            // 9 March.
            Assert.Equal(6, grid.WeekDays.Count);
            Assert.Equal(LocalDate.Of(2024, 1, 28), grid.WeekDays[0][0].Date);
            Assert.Equal(new CalendarDay(LocalDate.Of(2024, 3, 9), DayPosition.OutDate), grid.WeekDays[5][6]);
        }

        [Fact]
        public void WeekCalendar_ShowsTheWeekScrolledTo_AndTellsItsListenerOfEachNewWeek()
        {
            var heard = new List<Week>();
            var view = new WeekCalendarView((Android.Content.Context)null);
            // Listener adapts a C# action to the Kotlin one-argument function that the view calls
            // with each week.
            view.WeekScrollListener = new Listener(w => heard.Add((Week)w));
            view.Setup(LocalDate.Of(2024, 1, 3), LocalDate.Of(2024, 3, 31), DayOfWeek.Monday);

            // The first week starts on Monday 1 January, before the range: its first days are in-dates.
            Assert.Equal(new WeekDay(LocalDate.Of(2024, 1, 1), WeekDayPosition.InDate), view.FindFirstVisibleDay());
            // Days[2] is Wednesday 3 January, the first date of the range, so it is a range date,
            // while Monday and Tuesday are in-dates.
            Assert.Equal(WeekDayPosition.RangeDate, view.FindFirstVisibleWeek().Days[2].Position);

            // 15 February is a Thursday in the week of Monday 12 February, so the second scroll
            // stays in the same week. The listener is therefore heard only once.
            view.ScrollToWeek(LocalDate.Of(2024, 2, 15));
            view.ScrollToWeek(LocalDate.Of(2024, 2, 12));

            Assert.Single(heard);
            Assert.Equal(LocalDate.Of(2024, 2, 12), view.FindFirstVisibleDay().Date);
            // Monday 12 to Sunday 18 February: exactly one whole week is visible.
            Assert.Equal(LocalDate.Of(2024, 2, 18), view.FindLastVisibleDay().Date);
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be passed to the Kotlin side as an IFunction1.
        /// </summary>
        private sealed class Listener : Java.Lang.Object, IFunction1
        {
            private readonly Action<Java.Lang.Object> _onWeek;
            public Listener(Action<Java.Lang.Object> onWeek) { _onWeek = onWeek; }
            public Java.Lang.Object Invoke(Java.Lang.Object p0) { _onWeek(p0); return null; }
        }
    }
}
