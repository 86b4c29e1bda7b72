/*
 * Shows the general information page of the challenge pager: it inflates a bound layout for its
 * ChallengeGeneralInfoViewModel and then styles the description title and the body text through
 * ThemeHelper.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Challenges;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Challenges
{
    [Register("renlaro.eltaria.mobile.droid.views.fragments.challenges.ChallengeDetailGeneralInfoFragment")]
    public class ChallengeDetailGeneralInfoFragment : MvxFragment<ChallengeGeneralInfoViewModel>
    {
        private View _view;
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded; the view actually used is inflated through MvvmCross
            // binding, so bindings in the layout attach to ViewModel.
            base.OnCreateView(inflater, container, savedInstanceState);
            _view = this.BindingInflate(Resource.Layout.fragment_challenge_detail_general_info, null);

            return _view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Styling needs the inflated views, so nothing is done without a view.
            if (view == null)
                return;

            InitLayout();
        }

        private void InitLayout()
        {
            // The description heading gets title formatting at 17f, and the info text below it
            // gets normal text at 15f.
            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.txvChallengeDetailGeneralInfoDescription), 17f);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.txvChallengeDetailGeneralInfo), TypefaceStyle.Normal, 15f);
        }
    }
}
