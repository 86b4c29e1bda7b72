using System;
using Android.Runtime;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters
{
    /// <summary>
    /// The search screen's row of facet chips: each facet of the bound list is a bound chip, and a
    /// tap runs the list's item command with the facet.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.fragments.adapters.SearchFiltersRecyclerAdapter")]
    public class SearchFiltersRecyclerAdapter : MvxRecyclerAdapter
    {
        public SearchFiltersRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        public SearchFiltersRecyclerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
