/*
 * Fragment for the MyApps view model, shown in the root activity's main container. Its title and
 * left-button hooks cast the host to RootActivity to show a back arrow and a capitalized title.
 * After the base inflates fragment_my_apps, the view is tracked. Once the view exists, InitLayout
 * styles the header and gives the recycler a StaticBindableRecyclerAdapter. That adapter's binding
 * map styles a section layout whose own recycler gets a second adapter built from the item map, so
 * styling is nested two levels deep.
 */
using System.Collections.Generic;

using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;

using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;

using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.MyApps;
using Eltaria.Mobile.Core.ViewModels.Root;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Contacts.MyContacts;
using MvvmCross.DroidX.RecyclerView;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.MyApps
{
    /// <summary>
    /// Placed in container_main of the activity hosting RootViewModel and added to the back stack,
    /// with the services slide animations used for enter, exit and both pop transitions.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.container_main, true, Resource.Animation.services_left_in, Resource.Animation.services_right_out, Resource.Animation.services_right_in, Resource.Animation.services_left_out, int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive, false)]
    public class MyAppsFragment : FragmentBase<MyAppsViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_my_apps;
        /// <summary>
        /// Reports the home menu entry's view id, resolved by name, rather than a MyApps entry,
        /// although the title uses MenuEntryMyApps.
        /// </summary>
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        protected override void SetSupportActionLeftButton()
        {
            // Hard cast: hosting this fragment in anything but RootActivity throws
            // InvalidCastException here and in the title hook.
            var activity = (RootActivity)Activity;
            activity.SetBackArrow();
        }

        protected override void SetSupportActionBarTitle()
        {
            var activity = (RootActivity)Activity;
            activity.SetSupportActionBarTitle(MenuStrings.MenuEntryMyApps.ToFirstLetterUpperCase());
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // InitLayout reads the View property, so it is skipped when no view was produced.
            if (view == null)
                return;

            InitLayout();
        }

        private void InitLayout()
        {
            View.FindViewById<TextView>(Resource.Id.txtAvailableNowHeader)
                .FormatViewText(TypefaceStyle.Italic, 15f);

            View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerAvailableNow)
                .Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingList());
        }

        /// <summary>
        /// Keys are layout resource ids, which the adapter looks up by view type;
        /// section_available_now gets a styled title and an inner recycler.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingList()
        {
            var dict = new Dictionary<int, StaticBindingSet>();
            var availableNowBindingSet = new StaticBindingSet();

            availableNowBindingSet.Bind<TextView>(Resource.Id.txtAvailableNowsectionTitle)
                .Do(textView => textView.FormatViewTitle());

            availableNowBindingSet.Bind<MvxRecyclerView>(Resource.Id.recyclerAvailableNow)
                .Do(v => v.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingItem()));

            dict.Add(Resource.Layout.section_available_now, availableNowBindingSet);
            return dict;
        }

        private IDictionary<int, StaticBindingSet> GetStaticBindingItem()
        {
            var dict = new Dictionary<int, StaticBindingSet>();
            var availableNowItemBindingSet = new StaticBindingSet();

            availableNowItemBindingSet.Bind<TextView>(Resource.Id.txtItemName)
                .Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 13f));

            dict.Add(Resource.Layout.item_available_now, availableNowItemBindingSet);
            return dict;
        }
    }
}
