/*
 * Shows a user's badges inside the root view model's frame container, without adding it to the
 * back stack. OnCreateView inflates the badges layout with MvvmCross bindings. OnViewCreated then
 * calls InitLayout, which attaches a StaticBindableRecyclerAdapter to the recycler and styles the
 * empty-state text. The adapter receives the binding context and a map of styling actions keyed by
 * item layout id.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.UserDetail;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.frame_container, addToBackStack: false)]
    public class UserDetailBadgesFragment : MvxFragment<UserDetailBadgesViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The base result is discarded, and the view is built by BindingInflate so that the
            // layout's bindings attach to the view model.
            return this.BindingInflate(Resource.Layout.fragment_user_details_badges, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // InitLayout looks views up through View, so it is skipped when no view was created.
            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        private void InitLayout()
        {
            View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerClear).Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
            // Styles the text for the empty-state case, in italic at 15.
            View.FindViewById<TextView>(Resource.Id.textNoBadge).FormatViewText(TypefaceStyle.Italic, 15f);
        }

        /// <summary>
        /// Builds one entry keyed by item_badge_user_detail, whose set formats the badge_name text
        /// view in normal style at 15. Any other item layout gets no entry.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var bindings = new Dictionary<int, StaticBindingSet>();

            // Textview
            var bindSetHeading = new StaticBindingSet();
            bindSetHeading.Bind<TextView>(Resource.Id.badge_name).Do(textView =>
            {
                textView.FormatViewText(TypefaceStyle.Normal, 15f);
            });

            // The key is the item layout resource id, not a view id.
            bindings.Add(Resource.Layout.item_badge_user_detail, bindSetHeading);

            return bindings;
        }
    }
}
