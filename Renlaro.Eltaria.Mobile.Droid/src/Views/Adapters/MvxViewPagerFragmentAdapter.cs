/*
 * Feeds a view pager with one fragment per FragmentInfo, creating each fragment the first time its
 * page is requested. GetItem instantiates the fragment from its type and attaches either the
 * preset view model or the one returned by LoadViewModel. It keeps the instance in CachedFragment,
 * so later calls for that page return the same object. Page titles come from the same FragmentInfo
 * sequence, so Count, GetItem and GetPageTitleFormatted all use one order of positions.
 */
using Android.Content;
using Android.Text;
using AndroidX.Fragment.App;
using MvvmCross;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    public class MvxViewPagerFragmentAdapter : FragmentStatePagerAdapter
    {
        private readonly Context _context;

        public MvxViewPagerFragmentAdapter(Context context, FragmentManager fragmentManager, IEnumerable<FragmentInfo> fragments) : base(fragmentManager)
        {
            _context = context;
            Fragments = fragments;
        }

        public IEnumerable<FragmentInfo> Fragments { get; }

        /// <summary>
        /// Count() and ElementAt walk the sequence again on each call unless it is an indexable
        /// list.
        /// </summary>
        public override int Count => Fragments.Count();

        public override Fragment GetItem(int position)
        {
            var fragmentInfo = Fragments.ElementAt(position);

            if (fragmentInfo.CachedFragment == null)
            {
                fragmentInfo.CachedFragment = Fragment.Instantiate(_context, MvvmCross.Platforms.Android.Views.MvxFragmentExtensions.FragmentJavaName(fragmentInfo.FragmentType));
                ((MvvmCross.Views.IMvxView)fragmentInfo.CachedFragment).ViewModel = fragmentInfo.ViewModel ?? fragmentInfo.LoadViewModel.Invoke();
            }

            return fragmentInfo.CachedFragment;
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int p0)
        {
            var fragmentInfo = Fragments.ElementAt(p0);
            // A null, empty or whitespace title yields an empty title rather than null.
            return fragmentInfo.Title.IsNotNullOrWhiteSpace() ? new SpannableString(fragmentInfo.Title) : new SpannableString(string.Empty);
        }

        public class FragmentInfo
        {
            public FragmentInfo()
            {
                // ShowBeVisible starts as true and changes only when a caller sets it to false.
                ShowBeVisible = true;
            }

            public int ImageResourceId { get; set; }

            public string Title { get; set; }

            public Type FragmentType { get; set; }

            public MvxViewModel ViewModel { get; set; }

            public bool ShowBeVisible { get; set; }

            public Fragment CachedFragment { get; set; }
            public object NavigationParameter { get; set; }
            public Func<IMvxViewModel> LoadViewModel { get; set; }
        }
    }
}
