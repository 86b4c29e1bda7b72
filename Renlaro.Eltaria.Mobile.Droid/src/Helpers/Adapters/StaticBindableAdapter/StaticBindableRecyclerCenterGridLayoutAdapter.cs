/*
 * Adds side margins to the items of an incomplete last grid row. The container width is taken from
 * the parent when a holder is created. Each bind decides from the item count and span count
 * whether the position lies in that partial row, and sets or clears the margins before the base
 * binding runs.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Java.Lang;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Exception = System.Exception;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter
{
    /// <summary>
    /// Decore a static grid view where a single item left on a row should be centered
    /// </summary>
    internal class StaticBindableRecyclerCenterGridLayoutAdapter : StaticBindableRecyclerAdapter
    {
        private int _containerWidth;
        private int _spanCount;
        public StaticBindableRecyclerCenterGridLayoutAdapter(IMvxAndroidBindingContext bindingContext, int spanCount,
            IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
            _spanCount = spanCount;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // MeasuredWidth is 0 until the parent has been measured, which would give zero
            // margins.
            _containerWidth = parent.MeasuredWidth;

            return base.OnCreateViewHolder(parent, viewType);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (ShouldCenterElement(position))
            {
                var layoutParams = holder.ItemView.LayoutParameters as GridLayoutManager.LayoutParams;
                // A quarter of the width on each side; for example, a 1080 px wide list gives 270
                // px per side.
                var margin = _containerWidth / 4;

                layoutParams.LeftMargin = margin;
                layoutParams.RightMargin = margin;

                holder.ItemView.LayoutParameters = layoutParams;
            }
            else if (holder.ItemView.LayoutParameters is GridLayoutManager.LayoutParams fullRowParams)
            {
                fullRowParams.LeftMargin = 0;
                fullRowParams.RightMargin = 0;

                holder.ItemView.LayoutParameters = fullRowParams;
            }

            // Do the binding thing
            base.OnBindViewHolder(holder, position);
        }

        private bool ShouldCenterElement(int position)
        {
            int itemsCount = ItemsSource.Count();
            // Needs a positive span count. Example: with span 3 and 7 items there are 2 full rows,
            // so positions 0 to 5 are left as they are and position 6 is centred. With 6 items
            // nothing is centred.
            if (itemsCount % _spanCount == 0)
            {
                return false;
            }

            int totalFullRows = itemsCount / _spanCount;
            if (position / _spanCount < totalFullRows)
            {
                return false;
            }

            return true;
        }
    }
}
