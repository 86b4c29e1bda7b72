/*
 * Shows a language list on a SelectPreferedLanguagesActivity host. OnCreateView inflates a bound
 * layout, themes it, and gives the recycler a static binding set that styles each cell. It also
 * hides every action-bar item and titles the bar with the add-language text. OnStop asks the host
 * to set up its toolbar again, and the Home item triggers the activity's back handling.
 */
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.User;
using UserResources = Eltaria.Mobile.EmbeddedResources.User;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile
{
    /// <summary>
    /// The fragment is presented under SelectPreferedLanguagesViewModel's host, added to the back
    /// stack, with the same four animations as the profile edit screen.
    /// </summary>
    [MvxFragmentPresentation(typeof(SelectPreferedLanguagesViewModel), 2131233925, true, Resource.Animation.enter_anim, Resource.Animation.exit_fade_user_profile, Resource.Animation.pop_enter_anim, Resource.Animation.exit_anim)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.newuserprofile.SelectLanguagesFragment")]
    public class SelectLanguagesFragment : MvxFragment<SelectLanguagesViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded; the view actually used comes from BindingInflate, so
            // MvvmCross bindings in the layout are applied to it.
            base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            
            var view = this.BindingInflate(Resource.Layout.fragment_select_preferedlanguages, container, false);
            view.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            
            view.FindViewById<RelativeLayout>(Resource.Id.top_zone).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            var rcvlanguages = view.FindViewById<MvxRecyclerView>(Resource.Id.rcvLanguages);
            rcvlanguages.Adapter = new StaticBindableRecyclerAdapter
            (
                BindingContext as IMvxAndroidBindingContext,
                GetStaticBindingSet()
            );

            // The cast assumes the host is a SelectPreferedLanguagesActivity, and any other host
            // throws InvalidCastException.
            if (Activity != null)
            {
                var eltariaActionBar = new EltariaActionBarBuilder()
                    .HideAll()
                    .Build();

                ((SelectPreferedLanguagesActivity) Activity).FormatEltariaMenu(eltariaActionBar);
                ((SelectPreferedLanguagesActivity) Activity).SupportActionBar.Title =
                    UserResources.TxtAddLanguageButton;
            }

            return view;
        }

        public override void OnStop()
        {
            base.OnStop();

            ((SelectPreferedLanguagesActivity) Activity)?.InitToolbar();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                (Activity as Activity)?.OnBackPressed();
            }

            // Returning true marks every menu item as handled, including items other than Home.
            return true;
        }
        
        /// <summary>
        /// There is one entry, keyed by languages_adapter_cell. Each cell's text view gets normal
        /// style at size 15, and its separator gets the theme list-separator colour.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var dictionary = new Dictionary<int, StaticBindingSet>();

            var bindingSet = new StaticBindingSet();
            bindingSet.Bind<TextView>(2131232230)
                .Do(name =>
                    name.FormatViewText(TypefaceStyle.Normal, 15));
            bindingSet.Bind<View>(Resource.Id.vSeparator)
                .Do(v => v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));

            dictionary.Add(Resource.Layout.languages_adapter_cell, bindingSet);

            return dictionary;
        }
    }
}
