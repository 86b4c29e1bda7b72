/*
 * Shows a user's kudos in the root view model's frame container, without adding it to the back
 * stack. It inflates the kudos layout with bindings and, once the view exists, sets the view_title
 * text to italic at 15. Unlike the badge and comment fragments, it sets up no recycler adapter.
 */
using Android.OS;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.UserDetail;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels.Root;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.frame_container, addToBackStack: false)]
    public class UserDetailKudosFragment : MvxFragment<UserDetailKudosViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.fragment_user_details_kudos, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // InitLayout uses View, so it is skipped when no view was created.
            if (view == null)
            {
                return;
            }

            InitLayout();

        }

        private void InitLayout()
        {
            View.FindViewById<Android.Widget.TextView>(Resource.Id.view_title).FormatViewText(Android.Graphics.TypefaceStyle.Italic, 15f);
        }
    }
}
