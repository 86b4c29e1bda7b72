using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Listeners
{
    /// <summary>
    /// The members list's load-more listener (next page near the end while scrolling down, go-up
    /// button once the first item has left the screen), which also tells the feed when a scroll
    /// comes to rest.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.listeners.HomeLoadMoreOnScrollListener")]
    public class HomeLoadMoreOnScrollListener : LoadMoreMembersOnScrollListener
    {
        public HomeLoadMoreOnScrollListener(Action loadMoreAction, View goUpView = null) : base(loadMoreAction, goUpView)
        {
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            // A scroll coming to rest is told to the feed (new posts waiting, or the scroll to them
            // done).
            if ((ScrollState)newState == ScrollState.Idle && State != ScrollState.Idle)
            {
                global::Eltaria.Mobile.Core.Messenging.EltariaMvxMessenger.Instance.Publish(new global::Eltaria.Mobile.Core.Messenging.Home.ScrollHasEndedMessage(this));
            }

            base.OnScrollStateChanged(recyclerView, newState);
        }
    }
}
