/*
 * Calls a load-more action while the user scrolls down near the end of a linear list. The scroll
 * state recorded in OnScrollStateChanged lets OnScrolled ignore callbacks that arrive while the
 * list is idle.
 */
using System;
using Android.Runtime;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ExternalComment
{
    [Register("renlaro.eltaria.mobile.droid.views.fragment.share.externalComment.ExternalCommentsOnScrollListener")]
    public class ExternalCommentsOnScrollListener: RecyclerView.OnScrollListener
    {
        private readonly Action _loadMoreAction;
        private ScrollState _state;

        public ExternalCommentsOnScrollListener(Action loadMoreAction)
        {
            _loadMoreAction = loadMoreAction;
        }
        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            _state = (ScrollState)newState;
            base.OnScrollStateChanged(recyclerView, newState);
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            if (_state == ScrollState.Idle) return; // Not scrolling

            var layoutManager = recyclerView.GetLayoutManager() as LinearLayoutManager;
            if (layoutManager != null)
            {
                int lastVisibleItemPosition = layoutManager.FindLastVisibleItemPosition();
                // Example: with 50 items, a last visible position of 45 meets the threshold of 50
                // minus 5. Upward scrolls never trigger, and the action fires again on each
                // further scroll callback inside that zone.
                if (lastVisibleItemPosition >= layoutManager.ItemCount - 5 && dy > 0)
                {
                    _loadMoreAction?.Invoke();
                }
            }
        }

    }
}
