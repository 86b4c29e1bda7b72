using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Listeners
{
    /// <summary>
    /// Asks the feed for its next page when the list nears its end while scrolling down, and shows
    /// the go-up button, when there is one, only once the first item has left the screen.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.listeners.HomeLoadMoreOnScrollListener")]
    public class HomeLoadMoreOnScrollListener : RecyclerView.OnScrollListener
    {
        private readonly Action _loadMoreAction;
        private readonly View _goUpView;
        private ScrollState _state;

        public HomeLoadMoreOnScrollListener(Action loadMoreAction, View goUpView = null)
        {
            _loadMoreAction = loadMoreAction;
            _goUpView = goUpView;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            // A scroll coming to rest is told to the feed (new posts waiting, or the scroll to them
            // done).
            if ((ScrollState)newState == ScrollState.Idle && _state != ScrollState.Idle)
            {
                global::Eltaria.Mobile.Core.Messenging.EltariaMvxMessenger.Instance.Publish(new global::Eltaria.Mobile.Core.Messenging.Home.ScrollHasEndedMessage(this));
            }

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
