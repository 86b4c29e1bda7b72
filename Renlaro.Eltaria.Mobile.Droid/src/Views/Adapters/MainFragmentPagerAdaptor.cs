/*
 * Serves a ViewPager from a list of fragments in the order they were added, with page titles read
 * by the same index from the array given to the constructor.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    public class MainFragmentPagerAdaptor : FragmentPagerAdapter
    {
        private readonly List<Fragment> _fragmentList = new List<Fragment>();
        private readonly string[] _titles;

        public MainFragmentPagerAdaptor(FragmentManager fm, string[] titles = null) : base(fm)
        {
            if (titles != null) _titles = titles;
        }

        public override int Count => _fragmentList?.Count ?? 0;

        public override Fragment GetItem(int position)
        {
            return _fragmentList[position];
        }


        /// <summary>
        /// Titles are indexed by page position, so an array with at least one entry per page must
        /// be supplied; without one, _titles stays null.
        /// </summary>
        public override ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(_titles[position]);
        }

        public void AddFragment(MainViewPagerFragment fragment)
        {
            _fragmentList?.Add(fragment);
        }

        /// <summary>
        /// Wraps a view-building delegate in a new MainViewPagerFragment and appends it as the next
        /// page.
        /// </summary>
        public void AddFragmentView(Func<LayoutInflater, ViewGroup, Bundle, View> view)
        {
            _fragmentList?.Add(MainViewPagerFragment.NewInstance(view));
        }
    }
}
