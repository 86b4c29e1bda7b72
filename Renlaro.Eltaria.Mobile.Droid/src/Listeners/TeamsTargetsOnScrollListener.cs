/*
 * Drives incremental loading of a list by awaiting a load-more delegate while the user is
 * scrolling down near the end. The scroll state recorded by OnScrollStateChanged lets OnScrolled
 * skip callbacks that arrive while the list is idle.
 */
using Android.Runtime;
using System.Threading.Tasks;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Listeners
{
    [Register("renlaro.eltaria.mobile.droid.listeners.TeamsTargetsOnScrollListener")]
    public class TeamsTargetsOnScrollListener : RecyclerView.OnScrollListener
    {
        private readonly Func<Task> _loadMoreAction;
        private ScrollState _state;

        public TeamsTargetsOnScrollListener(Func<Task> loadMoreAction)
        {
            _loadMoreAction = loadMoreAction;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            _state = (ScrollState)newState;
            base.OnScrollStateChanged(recyclerView, newState);
        }

        public override async void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            // An idle state means the event did not come from a user drag or a fling, so no load
            // is started.
            if (_state == ScrollState.Idle) return;
            if (recyclerView.GetLayoutManager() is LinearLayoutManager layoutManager)
            {
                var lastVisibleItemPosition = layoutManager.FindLastVisibleItemPosition();

                // Loading starts once the last visible position is within 15 of the end; for
                // example, with 100 items it starts from position 85. Upward scrolls never trigger
                // it.
                if (lastVisibleItemPosition >= layoutManager.ItemCount - 15 && dy > 0)
                {
                    if (_loadMoreAction != null)
                    {
                        await _loadMoreAction.Invoke();
                    }
                }
            }
        }
    }
}
