using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Competition
{
    [Register("renlaro.eltaria.mobile.droid.views.fragments.competition.RefreshScrollListener")]
    public class RefreshScrollListener : RecyclerView.OnScrollListener
    {
        readonly MvxSwipeRefreshLayout refresher;

        public RefreshScrollListener(MvxSwipeRefreshLayout refresher)
        {
            this.refresher = refresher;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            // The cast needs a LinearLayoutManager or a subclass such as GridLayoutManager.
            var layoutManager = (LinearLayoutManager)recyclerView.GetLayoutManager();
            var firsPosition = layoutManager.FindFirstVisibleItemPosition();
            var view = layoutManager.FindViewByPosition(firsPosition);
            // Pull-to-refresh is enabled when no item is laid out, or when item 0 is the first visible
            // item and its top edge is flush with the list top. Any scroll away from that position disables it.
            if (firsPosition == RecyclerView.NoPosition || (view != null && view.Top == 0 && firsPosition == 0))
            {
                refresher.Enabled = true;
            }
            else
            {
                refresher.Enabled = false;
            }
        }
    }
}
