/*
 * Holder type for section header rows, created by the sectioned adapter for the header view type;
 * it adds nothing to StaticBindableRecyclerViewHolder beyond its own Java type registration.
 */
using System;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Android.Runtime;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.ViewHolders
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.mvxsectionedrecyclerview.viewholders.MvxHeaderViewHolder")]
    public class MvxHeaderViewHolder : StaticBindableRecyclerViewHolder
    {
        public MvxHeaderViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
        {
        }

        /// <summary>
        /// Used by the Xamarin.Android runtime to wrap an existing Java instance of this registered
        /// type.
        /// </summary>
        public MvxHeaderViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }
    }
}
