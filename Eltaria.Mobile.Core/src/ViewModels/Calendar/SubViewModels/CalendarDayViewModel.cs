/*
 * Holds one entry of the calendar list: a date, its long-date label, one calendar item and a count
 * that drives a "show more" flag. The flag is computed once in the constructor from the count, so
 * a later change to AdditionalItemsCount does not update ShouldDisplayShowMore.
 */
namespace Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels
{
    using System;
    using DataObject.Content.Tiles;
    using MvvmCross.ViewModels;

    public class CalendarDayViewModel : MvxViewModel
    {
        private DateTime _date;
        private string _dayLabel;
        private CalendarItemViewModel _event;
        private int _additionalItemsCount;
        private bool _shouldDisplayShowMore;

        /// <summary>
        /// Keeps the date as passed, with no local-time conversion, and leaves Event null and the
        /// count at zero.
        /// </summary>
        public CalendarDayViewModel(DateTime dateTime)
        {
            Date = dateTime;
            DayLabel = dateTime.ToString("D");
        }

        /// <summary>
        /// Converts to local time first, so Date and DayLabel agree; a total of 0 gives
        /// ShouldDisplayShowMore false, and a total of 2 gives true.
        /// </summary>
        public CalendarDayViewModel(DateTime dateTime, CalendarItemViewModel eventItem, int total)
        {
            Date = dateTime.ToLocalTime();
            DayLabel = dateTime.ToLocalTime().ToString("D");
            Event = eventItem;
            AdditionalItemsCount = total;
            ShouldDisplayShowMore = AdditionalItemsCount > 0;
        }

        public DateTime Date
        {
            get => _date;
            set => SetProperty(ref _date, value);
        }

        public string DayLabel
        {
            get => _dayLabel;
            set => SetProperty(ref _dayLabel, value);
        }

        public CalendarItemViewModel Event
        {
            get => _event;
            set => SetProperty(ref _event, value);
        }

        public int AdditionalItemsCount
        {
            get => _additionalItemsCount;
            set => SetProperty(ref _additionalItemsCount, value);
        }

        public bool ShouldDisplayShowMore
        {
            get => _shouldDisplayShowMore;
            set => SetProperty(ref _shouldDisplayShowMore, value);
        }
    }
}
