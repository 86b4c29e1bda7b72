/*
 * Supplies the view holders for the recommendations list shown under a post detail.
 * OnCreateViewHolder picks the holder class from the layout id that the template selector maps the
 * view type to. When the list has been measured, it makes each cell a square 75% as wide as the
 * list. OnBindViewHolder runs the base binding, then the image and color loading of the
 * recommended-cell holder.
 */
using System.Collections.Generic;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common;
using Debug = System.Diagnostics.Debug;
using Console = System.Console;
using Exception = System.Exception;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters
{
    public class PostDetailRecommendationsAdapter : StaticBindableRecyclerAdapter
    {
        public PostDetailRecommendationsAdapter(IMvxAndroidBindingContext bindingContext, IDictionary<int, StaticBindingSet> staticBindingSet = null) : base(bindingContext, staticBindingSet)
        {
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each holder gets its own binding context, built on the parent's Android context and
            // the adapter's inflater holder, with no data context yet.
            MvxAndroidBindingContext context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder, null);

            int itemLayoutId = ItemTemplateSelector.GetItemLayoutId(viewType);

            // A view type with no entry in the static binding sets still gets a holder, with an
            // empty set.
            if (!StaticBindingSet.TryGetValue(viewType, out StaticBindingSet staticBindingSet))
                staticBindingSet = new StaticBindingSet();

            if (itemLayoutId == Resource.Layout.v2_post_detail_recommended_cell) { // Grid type
                var holder = new PostDetailV2Adapter.DefaultPostRecommendedViewHolder(InflateViewForHolder(parent, viewType, context), context, staticBindingSet);

                // Square sizing for this layout also needs more than one item, so a lone
                // recommendation keeps the size from its layout. Example: a list measured at 1080
                // px wide gives cells of 810 by 810 px.
                if (parent.MeasuredWidth > 0 && ItemCount > 1) {

                    ViewGroup.LayoutParams viewHolderParams = holder.ItemView.LayoutParameters;
                    viewHolderParams.Width = (int)(parent.MeasuredWidth * 0.75);
                    viewHolderParams.Height = viewHolderParams.Width;
                    holder.ItemView.LayoutParameters = viewHolderParams;
                }

                return holder;
            }
            else {
                StaticBindableRecyclerViewHolder model = new StaticBindableRecyclerViewHolder(InflateViewForHolder(parent, viewType, context), context, staticBindingSet) {
                    Id = itemLayoutId
                };

                // Unlike the recommended cell, these layouts are sized whenever the list has a
                // measured width, whatever the item count.
                if (parent.MeasuredWidth > 0) {

                    ViewGroup.LayoutParams viewHolderParams = model.ItemView.LayoutParameters;
                    viewHolderParams.Width = (int)(parent.MeasuredWidth * 0.75);
                    viewHolderParams.Height = viewHolderParams.Width;
                    model.ItemView.LayoutParameters = viewHolderParams;
                }

                return model;
            }
        }

        public override void OnDetachedFromRecyclerView(RecyclerView recyclerView)
        {
            base.OnDetachedFromRecyclerView(recyclerView);
        }


        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Only recommended-cell holders get the extra Bind call, which runs after the base
            // binding; other holders are bound by the base alone.
            base.OnBindViewHolder(holder, position);

            (holder as PostDetailV2Adapter.DefaultPostRecommendedViewHolder)?.Bind();
        }
    }
}
