/*
 * Watches vertical scrolling of a calendar RecyclerView and reports dates to three callbacks
 * supplied at construction. Scroll events are only handled when the list uses a
 * LinearLayoutManager. On each such event it reads the day view model at the first visible
 * position and fires the day-changed callback when that day differs from the last one reported. It
 * then asks for later days, with the last visible date, when scrolling down, or for earlier days,
 * with the first visible date, when scrolling up. OnDestroy drops the callbacks so later scroll
 * events invoke nothing.
 */
using Android.Runtime;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using Eltaria.Mobile.Common.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Fragments.Calendar;
using Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels;
using System;
using System.Globalization;

namespace Renlaro.Eltaria.Mobile.Droid.Listeners
{
    [Register("renlaro.eltaria.mobile.droid.listeners.CalendarOnScrollListener")]
    public class CalendarOnScrollListener : RecyclerView.OnScrollListener
    {
        private Action<DateTime> _loadNextAction;
        private Action<DateTime> _loadPreviousAction;
        private Action<DateTime> _onDayChangedAction;

        //Mise à jour de date/heure de l'agenda
        private DateTime _currentFirstDate;

        public CalendarOnScrollListener(Action<DateTime> loadNextAction, Action<DateTime> loadPreviousAction, Action<DateTime> onDayChangedAction)
        {
            _loadNextAction = loadNextAction;
            _loadPreviousAction = loadPreviousAction;
            _onDayChangedAction = onDayChangedAction;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);
        }

        public override async void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            // Events with no vertical movement, including horizontal-only ones, are ignored, so
            // nothing is reported or loaded for them.
            if (dy == 0) return;
            if (recyclerView.GetLayoutManager() is LinearLayoutManager layoutManager)
            {
                var firstVisibleItemPosition = layoutManager.FindFirstVisibleItemPosition();
                var firstItem = (recyclerView.GetAdapter() as CalendarEventAdapter)?.GetItem(firstVisibleItemPosition) as CalendarDayViewModel;
                // If the adapter is not a CalendarEventAdapter or the item is not a
                // CalendarDayViewModel, the stored date is reused, which makes the comparison
                // below equal and suppresses the day-changed callback.
                var firstItemDate = firstItem?.Date ?? _currentFirstDate;
                // _currentFirstDate starts as default(DateTime), so the first real day seen
                // normally triggers the callback; after that it fires only when EqualsDay reports
                // a different day.
                if (!firstItemDate.EqualsDay(_currentFirstDate))
                {
                    _currentFirstDate = firstItemDate;
                    _onDayChangedAction?.Invoke(firstItemDate);
                }

                var culture = CultureInfo.CurrentCulture;

                if (dy > 0) //Scrolling vers le bas
                {
                    var lastVisibleItemPosition = layoutManager.FindLastVisibleItemPosition();
                    var lastItem = (recyclerView.GetAdapter() as CalendarEventAdapter)?.GetItem(lastVisibleItemPosition) as CalendarDayViewModel;
                    if (lastItem == null)
                    {
                        return;
                    }
                    // This fires on every downward scroll event, with no distance threshold, so
                    // any limiting of repeated loads is left to the callback.
                    _loadNextAction?.Invoke(lastItem.Date);
                }
                else if (dy < 0) //Scrolling vers le haut
                {
                    if (firstItem == null)
                    {
                        return;
                    }
                    // firstItem is non-null here, so firstItemDate is that item's own date rather
                    // than the stored fallback.
                    _loadPreviousAction?.Invoke(firstItemDate);
                }
            }
        }

        public void OnDestroy()
        {
            // Clearing the delegates releases whatever they capture; the null-conditional
            // invocations above then become no-ops.
            _loadNextAction = null;
            _loadPreviousAction = null;
            _onDayChangedAction = null;
        }
    }
}
