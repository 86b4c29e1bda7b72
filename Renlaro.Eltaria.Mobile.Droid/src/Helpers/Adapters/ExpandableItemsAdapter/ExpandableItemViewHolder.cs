/*
 * A view holder that, besides its base's static bindings, finds two views by ids the adapter
 * supplies: the part of the row shown or hidden on expansion, and an optional part that is rotated
 * with it.
 */
using System;
using Android.Runtime;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.ExpandableItemsAdapter
{
    public class ExpandableItemViewHolder : StaticBindableRecyclerViewHolder
    {
        public ExpandableItemViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet, int expandableLayoutId, int rotableLayoutId) : base(itemView, context, staticBindingSet)
        {
            ExpandableLayout = itemView.FindViewById(expandableLayoutId);
            // FindViewById returns null when no child has the id, as with the adapter's default
            // int.MinValue. The adapter checks RotableLayout for null before rotating it.
            RotableLayout = itemView.FindViewById(rotableLayoutId);
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java object; both layout properties stay null
        /// here.
        /// </summary>
        public ExpandableItemViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }
        
        public View ExpandableLayout { get; set; }
        public View RotableLayout { get; set; }
    }
}
