/*
 * Shows the general tab of a user profile, with the bio and social accounts. It inflates a layout
 * bound to its view model and then applies text formatting to the title, bio and empty-state text
 * views.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.UserDetail;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Root;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, false)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.UserDetailGeneralFragment")]
    public class UserDetailGeneralFragment : MvvmCross.Platforms.Android.Views.Fragments.MvxFragment<UserDetailGeneralViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded; the call runs only for its setup side effects, and the
            // returned view comes from BindingInflate.
            base.OnCreateView(inflater, container, savedInstanceState);

            // BindingInflate inflates the layout with bindings against this fragment's
            // BindingContext. The null parent means the view is not attached here; the system adds
            // the returned view to its container.
            return this.BindingInflate(Resource.Layout.fragment_user_detail_general, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // A null view means nothing was inflated, so the lookups in InitLayout would have
            // nothing to search.
            if (view == null)
            {
                return;
            }

            InitLayout();
        }
        
        private void InitLayout()
        {
            // These lookups go through the fragment's View property and assume the layout contains
            // all four ids.
            View.FindViewById<TextView>(Resource.Id.userDetailBioTitleTextView).FormatViewTitle(17);
            View.FindViewById<TextView>(Resource.Id.userDetailBioTextView).FormatViewText(TypefaceStyle.Normal, 15);
            View.FindViewById<TextView>(Resource.Id.userDetailSocialAccountsTitleTextView).FormatViewTitle(17);
            View.FindViewById<TextView>(Resource.Id.userDetailSocialAccountsEmptyTextView).FormatViewText(TypefaceStyle.Italic, 15);
        }
    }
}
