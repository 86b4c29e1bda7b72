/*
 * Lists a challenge's participants on the Participants page. It inflates a bound layout, styles
 * the header text, and gives the recycler view a single-column grid and a
 * StaticBindableRecyclerAdapter. That adapter receives a map from item layout to styling actions
 * built by GetStaticBindingSet.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Challenges;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using StaticBindableAdapter = Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Challenges
{
    [Register("renlaro.eltaria.mobile.droid.views.fragments.challenges.ChallengeDetailParticipantsFragment")]
    public class ChallengeDetailParticipantsFragment : MvxFragment<ChallengeParticipantsViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The view comes from MvvmCross binding inflation rather than the base result, so the
            // layout's bindings attach to the ChallengeParticipantsViewModel.
            return this.BindingInflate(Resource.Layout.fragment_challenge_detail_participants, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            // InitLayout reads through View, which is available only after the view has been
            // created.
            InitLayout();
        }

        private void InitLayout()
        {
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.txvChallengeDetailParticipants), TypefaceStyle.Italic, 15f);

            var recyclerView = View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(
                Resource.Id.rvChallengeDetailParticipants);
            // A grid with a span of 1 lays rows out as a plain one-column list.
            recyclerView.SetLayoutManager(new GridLayoutManager(Context, 1));
            // The adapter receives the fragment's binding context cast with as, together with the
            // per-layout styling map.
            recyclerView.Adapter = new StaticBindableAdapter.StaticBindableRecyclerAdapter(BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetStaticBindingSet());
        }

        /// <summary>
        /// Keys are item layout resource ids. Each StaticBindingSet pairs view ids in that layout
        /// with an action applied to the matching TextView.
        /// </summary>
        private IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetStaticBindingSet()
        {
            var dictionary = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();

            var bindingSet = new StaticBindableAdapter.StaticBindingSet();
            bindingSet.Bind<TextView>(Resource.Id.txvChallengeDetailParticipantsLevel)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15f);
                });
            bindingSet.Bind<TextView>(Resource.Id.txvChallengeDetailParticipantsUpdated)
                .Do(textView =>
                {
                    // The last-updated field goes through the date-time formatter instead of the
                    // plain text style used for the level.
                    ThemeHelper.FormatViewTextDateTime(textView);
                });

            // Only the participant row layout is registered, so this is the one item layout that
            // gets these styling actions.
            dictionary.Add(Resource.Layout.v_challenge_detail_participant, bindingSet);

            return dictionary;
        }
    }
}
