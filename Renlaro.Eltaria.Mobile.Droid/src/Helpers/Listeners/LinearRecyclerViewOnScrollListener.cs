/*
 * Raises LoadMoreEvent when a RecyclerView laid out by a LinearLayoutManager stops scrolling near
 * the end of its list. OnScrolled saves the child count, the adapter item count and the first
 * visible position. OnScrollStateChanged then checks those saved values, so it always works from
 * the last scroll callback.
 */
using System;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Listeners
{
    public class LinearRecyclerViewOnScrollListener: RecyclerView.OnScrollListener
    {
        private readonly LinearLayoutManager _layoutManager;
        int totalItemCount;
        int visibleItemCount;
        int pastVisiblesItems;

        public event LoadMoreEventHandler LoadMoreEvent;

        public LinearRecyclerViewOnScrollListener(RecyclerView.LayoutManager layoutManager)
        {
            // Any other layout manager casts to null and is rejected, because OnScrolled needs
            // FindFirstVisibleItemPosition.
            _layoutManager = layoutManager as LinearLayoutManager;

            if (_layoutManager == null)
            {
                throw new ArgumentException($"{GetType().Name} must be used with a {nameof(LinearLayoutManager)}",
                    nameof(layoutManager));
            }
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            visibleItemCount = recyclerView.ChildCount;
            totalItemCount = recyclerView.GetAdapter().ItemCount;

            pastVisiblesItems = _layoutManager.FindFirstVisibleItemPosition();
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);

            // With 8 children shown from position 30, the sum is 8 + 30 + 12 = 50, so a total of
            // 50 fires and 51 does not. It fires again each time scrolling goes idle while this
            // still holds.
            if ((visibleItemCount + pastVisiblesItems + 12) >= totalItemCount && newState == RecyclerView.ScrollStateIdle)
            {
                LoadMoreEvent?.Invoke(this, null);
            }
        }

        public delegate void LoadMoreEventHandler(object sender, EventArgs e);
    }
}
