/*
 * A recycler adapter that builds one ExternalCommentViewHolder for each created row. Each holder
 * gets its own binding context, the details-view flag and the current click listener. On every
 * bind the adapter runs the base binding and rewires the long-click handler. It then hands the
 * holder the adapter's NavigateToDetails handler and calls the holder's own Bind.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ExternalComment.Model;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ExternalComment.ViewHolder;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.Share.ExternalComment;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ExternalComment.Adapter
{
    public class ExternalCommentBindableRecyclerAdapter: StaticBindableRecyclerAdapter
    {

        /// <summary>
        /// Copied into each holder at bind time, so a holder sees a new value only after it is
        /// bound again.
        /// </summary>
        public EventHandler<ExternalCommentItemViewModel> NavigateToDetails;

        private bool _isDetailsView;
        private IExternalCommentsClickListener _clickListener;
        public ExternalCommentBindableRecyclerAdapter(IMvxAndroidBindingContext bindingContext, bool isDetailsView = false, IDictionary<int, StaticBindingSet> staticBindingSet = null)
            : base(bindingContext, staticBindingSet)
        {
            _isDetailsView = isDetailsView;
        }

        /// <summary>
        /// Holders receive the listener when they are created, so holders created before this call
        /// keep the previous one.
        /// </summary>
        public void SetClickListener(IExternalCommentsClickListener clickListener)
        {
            _clickListener = clickListener;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var bindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            // A view type with no registered binding set gets an empty one.
            if (!StaticBindingSet.TryGetValue(viewType, out var staticBindingSet))
            {
                staticBindingSet = new StaticBindingSet();
            }

            return new ExternalCommentViewHolder(InflateViewForHolder(parent, viewType, bindingContext), bindingContext, staticBindingSet, _clickListener, _isDetailsView);
        }


        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            if (holder is ExternalCommentViewHolder viewHolder)
            {
                // Removing before adding stops a recycled holder from collecting duplicate
                // subscriptions.
                viewHolder.LongClick -= OnItemViewLongClick; // Unsubscribe first
                viewHolder.LongClick += OnItemViewLongClick;

                viewHolder.NavigateToDetails = NavigateToDetails;
                viewHolder.Bind();
            }
        }


    }
}
