using System;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Calendar.Adapters;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels;
using System.Collections.Generic;

namespace Renlaro.Eltaria.Mobile.Droid.Fragments.Calendar
{
    /// <summary>
    /// The calendar's list of days: a day without event shows the empty cell (with its "show more"
    /// link), a day whose event is a share the share cell, any other event the post cell. Each cell
    /// type is its layout id, which also keys its static bindings.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.fragments.calendar.CalendarEventAdapter")]
    public class CalendarEventAdapter : StaticBindableRecyclerAdapter
    {
        DateTime _currentDate;

        public CalendarEventAdapter(IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = null)
            : base(bindingContext, staticBindingSet)
        {
        }

        public IMvxAsyncCommand<CalendarItemViewModel> GoToEditPostCommand { get; set; }

        public IMvxAsyncCommand<CalendarItemViewModel> GoToSharePostCommand { get; set; }

        public IMvxAsyncCommand<CalendarDayViewModel> GoToDetailCommand { get; set; }

        public override int GetItemViewType(int position)
        {
            var day = GetItem(position) as CalendarDayViewModel;
            if (day?.Event == null)
                return Resource.Layout.view_post_calendar_item_empty;
            if (day.Event.ShareVm != null)
                return Resource.Layout.view_post_calendar_item_share;
            return Resource.Layout.view_post_calendar_item_ugc;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            if (!StaticBindingSet.TryGetValue(viewType, out var staticBindingSet))
            {
                staticBindingSet = new StaticBindingSet();
            }

            var itemView = bindingContext.BindingInflate(viewType, parent, false);
            StaticBindableRecyclerViewHolder holder;
            if (viewType == Resource.Layout.view_post_calendar_item_empty)
                holder = new CalendarEventEmptyViewHolder(itemView, bindingContext, staticBindingSet);
            else if (viewType == Resource.Layout.view_post_calendar_item_share)
                holder = new CalendarEventShareViewHolder(itemView, bindingContext, staticBindingSet);
            else
                holder = new CalendarEventPostViewHolder(itemView, bindingContext, staticBindingSet);
            holder.Id = viewType;
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            switch (holder)
            {
                case CalendarEventEmptyViewHolder emptyHolder:
                    emptyHolder.InitScheduledEmptyCell(GoToDetailCommand);
                    break;
                case CalendarEventShareViewHolder shareHolder:
                    shareHolder.InitScheduledShareCell(GoToSharePostCommand);
                    break;
                case CalendarEventPostViewHolder postHolder:
                    postHolder.InitScheduledPostCell(GoToEditPostCommand);
                    break;
            }
        }

        /// <summary>
        /// The day the list should show; only its date counts.
        /// </summary>
        public void SetCurrentDate(DateTime date)
        {
            _currentDate = date.Date;
        }

        /// <summary>
        /// The position of the first row of the current day, or -1 when the list holds none.
        /// </summary>
        public int GetCurrentDatePosition()
        {
            for (int position = 0; position < ItemCount; position++)
            {
                if (GetItem(position) is CalendarDayViewModel day && day.Date.Date == _currentDate)
                    return position;
            }
            return -1;
        }
    }
}
