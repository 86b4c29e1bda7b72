using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Listeners
{
    /// <summary>
    /// Asks a list (members, invitations, rooms, alerts) for its next page when the list nears its end while scrolling down, and shows
    /// the go-up button, when there is one, only once the first item has left the screen.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.listeners.LoadMoreMembersOnScrollListener")]
    public class LoadMoreMembersOnScrollListener : RecyclerView.OnScrollListener
    {
        private readonly Action _loadMoreAction;
        private readonly View _goUpView;
        private ScrollState _state;

        protected ScrollState State => _state;

        public LoadMoreMembersOnScrollListener(Action loadMoreAction, View goUpView = null)
        {
            _loadMoreAction = loadMoreAction;
            _goUpView = goUpView;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            _state = (ScrollState)newState;
            base.OnScrollStateChanged(recyclerView, newState);
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            if (recyclerView.GetLayoutManager() is not LinearLayoutManager layoutManager)
                return;

            if (_goUpView != null)
            {
                _goUpView.Visibility = layoutManager.FindFirstVisibleItemPosition() > 0 ? ViewStates.Visible : ViewStates.Gone;
            }

            // Layout passes call OnScrolled while idle; only a real scroll down within 15 items of
            // the end asks for more, on each scroll event, so the action must bear repeated calls.
            if (_state == ScrollState.Idle)
                return;

            if (layoutManager.FindLastVisibleItemPosition() >= layoutManager.ItemCount - 15 && dy > 0)
            {
                _loadMoreAction?.Invoke();
            }
        }
    }
}
