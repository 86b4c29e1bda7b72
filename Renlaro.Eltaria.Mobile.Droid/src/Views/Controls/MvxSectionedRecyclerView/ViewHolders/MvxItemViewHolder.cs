/*
 * Holder type for item rows, created by the sectioned adapter for every non-header view type. Like
 * the header holder, it only passes its arguments to StaticBindableRecyclerViewHolder and carries
 * its own Java type registration.
 */
using System;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Android.Runtime;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.ViewHolders
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.mvxsectionedrecyclerview.viewholders.MvxItemViewHolder")]
    public class MvxItemViewHolder : StaticBindableRecyclerViewHolder
    {
        public MvxItemViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
        {
        }

        /// <summary>
        /// Runtime constructor used for wrapping an existing Java instance of this type.
        /// </summary>
        public MvxItemViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }
    }

    /// <summary>
    /// A plain class with no members.
    /// </summary>
    public class StaticBindableViewHolder
    {
    }
}
