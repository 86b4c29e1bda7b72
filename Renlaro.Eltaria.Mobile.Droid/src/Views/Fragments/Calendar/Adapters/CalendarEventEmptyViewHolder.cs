/*
 * Fills a calendar day cell that has no event of its own, using the CalendarDayViewModel held as
 * the holder's DataContext: a day label, a no-data message and a show-more button.
 * InitScheduledEmptyCell must run after the DataContext is set. It stores the command passed in,
 * and the button's click handler later runs that command with the day view model read at click
 * time.
 */
using System;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Calendar.Adapters
{
    /// <summary>
    /// Represents a binding set for a tile in the calendar day cells.
    /// </summary>
    class CalendarEventEmptyViewHolder : StaticBindableRecyclerViewHolder
    {
        /// <summary>
        /// Set only while the show-more button is displayed. The click handler does nothing while
        /// it is null.
        /// </summary>
        private IMvxAsyncCommand<CalendarDayViewModel> GoToDetailCommand;
         
        public CalendarEventEmptyViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
        {
        }

        /// <summary>
        /// Bind an empty day cell.
        /// </summary>
        public void InitScheduledEmptyCell(IMvxAsyncCommand<CalendarDayViewModel> goToDetailCommand)
        {
            // A DataContext of any other type leaves every view untouched.
            CalendarDayViewModel calendarDayVm = DataContext as CalendarDayViewModel;

            if (calendarDayVm != null)
            {
                var dateLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_title);

                if (dateLabel != null)
                {
                    dateLabel.Text = calendarDayVm.DayLabel;
                }

                var noDataLabel = ItemView.FindViewById<TextView>(Resource.Id.empty_view_title);

                if (noDataLabel != null)
                {
                    noDataLabel.Text = global::Eltaria.Mobile.EmbeddedResources.Calendar.TxtNoDataDayLabel;
                    // The no-data message and the show-more button alternate. When
                    // ShouldDisplayShowMore is true the message is hidden and the button is shown;
                    // when it is false the reverse happens.
                    noDataLabel.Visibility = (calendarDayVm.ShouldDisplayShowMore) ? ViewStates.Gone : ViewStates.Visible;
                }

                var moreEventsBtn = ItemView.FindViewById<TextView>(Resource.Id.empty_view_show_more_btn);

                if (moreEventsBtn != null)
                {
                    // AdditionalItemsCount fills the placeholder of the localized format string,
                    // so a count of 3 appears as 3 in the button text.
                    moreEventsBtn.Text = string.Format(global::Eltaria.Mobile.EmbeddedResources.Calendar.TxtShowMoreBtn, calendarDayVm.AdditionalItemsCount);

                    if (calendarDayVm.ShouldDisplayShowMore)
                    {
                        moreEventsBtn.Visibility = ViewStates.Visible;

                        GoToDetailCommand = goToDetailCommand;
                        // Holders are rebound as the list recycles them. Removing the handler
                        // before adding it keeps a single handler, so one tap runs the command
                        // once.
                        moreEventsBtn.Click -= ShowMoreClick;
                        moreEventsBtn.Click += ShowMoreClick;
                    }
                    else
                    {
                        moreEventsBtn.Visibility = ViewStates.Gone;
                    }
                }
            }
        }

        private void ShowMoreClick(object sender, EventArgs e)
        {
            if (GoToDetailCommand != null)
            {
                // DataContext is read at click time, so the command receives the day currently
                // bound to this holder, not the day bound when the handler was attached.
                if (DataContext is CalendarDayViewModel calendarDayVm)
                {
                    GoToDetailCommand.ExecuteAsync(calendarDayVm);
                }
            }
        }
    }
}
