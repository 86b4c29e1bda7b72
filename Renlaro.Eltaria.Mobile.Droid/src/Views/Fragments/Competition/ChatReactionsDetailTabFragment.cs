/*
 * Inflates the reactions detail tab with its bindings and logs the view. Once the view exists, it
 * attaches a StaticBindableRecyclerAdapter to the reactions list. The adapter gets a map with a
 * single entry, keyed by the user row layout, that formats that row's username text.
 */
using System.Collections.Generic;

using Android.OS;
using Android.Views;
using Android.Widget;

using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Competition
{
    public class ChatReactionsDetailTabFragment : MvxFragment<ChatReactionsDetailTabViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded; the layout is built by BindingInflate with a null
            // parent, so it is not attached to the container here.
            base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            return this.BindingInflate(Resource.Layout.fragment_chat_reactions_detail_tab, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // A null view means there is no list to wire up, so the adapter setup is skipped.
            if (view == null)
            {
                return;
            }
            
            MvxRecyclerView plantersRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.reactionsTypesUsersListView);
            // A new adapter and binding set are built every time the view is recreated, so nothing
            // carries over from an earlier view.
            plantersRecyclerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
        }

        /// <summary>
        /// Returns a map from row layout id to the actions run on views inside that layout; here
        /// there is only the reaction user row.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            Dictionary<int, StaticBindingSet> staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
            
            StaticBindingSet staticBindingSet = new StaticBindingSet();
            staticBindingSet.Bind<TextView>(Resource.Id.reactionUsername)
                .Do(textView => ThemeHelper.FormatViewText(textView));

            staticBindingSetDictionary.Add(Resource.Layout.reaction_user_row_layout, staticBindingSet);
            
            return staticBindingSetDictionary;
        }
    }
}
