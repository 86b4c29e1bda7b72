/*
 * Fragment whose view comes from a delegate set at creation or through SetView; OnCreateView calls
 * it with the inflater, container and saved state.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Fragment.App;
using Object = System.Object;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    public class MainViewPagerFragment : Fragment
    {
        public Func<LayoutInflater, ViewGroup, Bundle,View> View;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // With no delegate set, the fragment returns no view.
            return View?.Invoke(inflater, container, savedInstanceState);
        }

        public static MainViewPagerFragment NewInstance(Func<LayoutInflater, ViewGroup, Bundle, View> view)
        {

            return new MainViewPagerFragment{View = view };
        }

        /// <summary>
        /// Replacing the delegate affects only views created afterwards.
        /// </summary>
        public void SetView(Func<LayoutInflater, ViewGroup, Bundle, View> view)
        {
            View = view;

            
        }

        

 

    }

    
}
