using Android.Views;
using Android.Widget;
using Com.Solvovia.Calendar.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Calendar
{
    /// <summary>
    /// Holds the views of one day cell of the month or week calendar: its number and its event mark.
    /// The date it shows is set on each bind, so a tap reports the day bound last.
    /// </summary>
    public class DayViewContainer : ViewContainer
    {
        public DayViewContainer(View view) : base(view)
        {
            DayText = view.FindViewById<TextView>(Resource.Id.calendarDayText);
            EventView = view.FindViewById<View>(Resource.Id.calendarDayEvent);
        }

        public TextView DayText { get; }

        public View EventView { get; }

        public Org.Threeten.BP.LocalDate Date { get; set; }

        /// <summary>Whether the day belongs to the month or range shown, rather than to a neighbouring one.</summary>
        public bool IsInRange { get; set; }
    }
}
