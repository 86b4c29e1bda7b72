/*
 * Observes a RecyclerView adapter's data changes; item insertions are only passed through to the
 * base observer.
 */
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home
{
    public class HomeAdapterDataObserver : RecyclerView.AdapterDataObserver
    {
        public override void OnItemRangeInserted(int positionStart, int itemCount)
        {
            base.OnItemRangeInserted(positionStart, itemCount);
        }
    }
}
