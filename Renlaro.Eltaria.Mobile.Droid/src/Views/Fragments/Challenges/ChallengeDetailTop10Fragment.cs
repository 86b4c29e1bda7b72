/*
 * Shows a challenge's top-ranked users. The bound layout is inflated, its header text is set in
 * italic, and the rankList recycler gets a StaticBindableRecyclerAdapter and a one-column
 * GridLayoutManager. The adapter's dictionary has one entry, keyed by item_ranked_user, whose
 * StaticBindingSet applies text styling to the name, tag, points, position and country views of
 * each ranked row. InitLayout reads this.View, so it runs from OnViewCreated only after the view
 * exists.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Challenges;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Challenges
{
    /// <summary>
    /// The Java type name Android uses for this fragment; code that creates it by class name must
    /// use this string.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.fragments.challenges.ChallengeDetailTop10Fragment")]
    public class ChallengeDetailTop10Fragment : MvxFragment<ChallengeTop10ViewModel>
    {

        /// <summary>
        /// Returns the top-10 layout inflated through BindingInflate so its bindings connect to
        /// ChallengeTop10ViewModel through this fragment's BindingContext.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_challenge_detail_top10, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Without a view, the FindViewById calls in InitLayout would fail, so setup is
            // skipped.
            if (view == null)
            {
                return;
            }

            this.InitLayout();
        }

        private void InitLayout()
        {
            this.View.FindViewById<TextView>(Resource.Id.headerTitleTv).FormatViewText(TypefaceStyle.Italic, 15);

            var listview = this.View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.rankList);

            listview.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, this.GetStaticBindingSet());
            // A GridLayoutManager with a span count of 1 lays rows out in a single column, one
            // ranked user per row.
            listview.SetLayoutManager(new GridLayoutManager(this.Context, 1));
        }

        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindingSet>();
            this.AddStaticBindingSet(staticBindingSetDictionary);
            return staticBindingSetDictionary;
        }

        /// <summary>
        /// Only the username text is bold; every other text view in the row is styled Normal at 15.
        /// </summary>
        private void AddStaticBindingSet(IDictionary<int, StaticBindingSet> staticBindingSetDictionary)
        {
            var bindingSet = new StaticBindingSet();

            bindingSet.Bind<TextView>(Resource.Id.rankedUsernameTv).Do(
                view =>
                {
                    view.FormatViewText(TypefaceStyle.Bold, 15);
                });

            bindingSet.Bind<TextView>(Resource.Id.rankedUsernameTagTv).Do(
                view =>
                {
                    view.FormatViewText(TypefaceStyle.Normal, 15);
                });

            bindingSet.Bind<TextView>(Resource.Id.rankedFullNameTv).Do(
                view =>
                {
                    view.FormatViewText(TypefaceStyle.Normal, 15);
                });

            bindingSet.Bind<TextView>(Resource.Id.rankedPointsTv).Do(
                view =>
                {
                    view.FormatViewText(TypefaceStyle.Normal, 15);
                });

            bindingSet.Bind<TextView>(Resource.Id.rankedPositionTv).Do(
                view =>
                {
                    view.FormatViewText(TypefaceStyle.Normal, 15);
                });

            bindingSet.Bind<TextView>(Resource.Id.rankedCountryTv).Do(
                view =>
                {
                    view.FormatViewText(TypefaceStyle.Normal, 15);
                });

            bindingSet.Bind<TextView>(Resource.Id.rankedFullNameTv).Do(
                view =>
                {
                    view.FormatViewText(TypefaceStyle.Normal, 15);
                });

            staticBindingSetDictionary.Add(Resource.Layout.item_ranked_user, bindingSet);
        }
    }
}
