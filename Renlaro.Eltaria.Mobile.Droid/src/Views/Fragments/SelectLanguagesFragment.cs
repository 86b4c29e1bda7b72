/*
 * Shows a list of languages, bound to SelectLanguagesViewModel, inside the preferred-languages
 * activity. OnCreateView inflates the bound layout and paints both the root view and its inner
 * frame with the theme's view background. It then attaches a StaticBindableRecyclerAdapter whose
 * per-row styling comes from GetStaticBindingSet. While the fragment is shown, it hides the
 * activity's action bar items and titles the bar with the add-language text. OnStop hands the
 * toolbar back to the activity's InitToolbar, and the home button is routed to the activity's back
 * handling.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Presentation;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.User;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.Services.Theme;
using System.Collections.Generic;
using Android.Graphics;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{

    /// <summary>
    /// Presented inside a frame of the SelectPreferedLanguagesViewModel host, with custom enter and
    /// exit animations and an inclusive back-stack pop.
    /// </summary>
    [MvxFragmentPresentation(typeof(SelectPreferedLanguagesViewModel), Resource.Id.selectPreferedLanguagesFrameLayout, true, 2130772005, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, 2130772013, popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
    public class SelectLanguagesFragment : MvxFragment<SelectLanguagesViewModel>
    { 

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            var view = this.BindingInflate(Resource.Layout.SelectLanguagesFragment, container, false);

            // The root and the inner RelativeLayout both get the same theme background, so neither
            // layer shows a layout-defined colour behind the list.
            view.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            var frame = view.FindViewById<RelativeLayout>(Resource.Id.layoutSelectFragment);

            frame.SetBackgroundColor( ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

           

            var list = view.FindViewById<MvxRecyclerView>(Resource.Id.countriesLanguagesListView);
            // The adapter shares the fragment's binding context, so rows bind against the same
            // view model, and it receives the per-layout styling map built in GetStaticBindingSet.
            var listAdapter = new StaticBindableRecyclerAdapter(base.BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
            list.Adapter = listAdapter;
            
            // The activity can be null while detached. When present, it is cast to
            // SelectPreferedLanguagesActivity, so hosting this fragment in any other activity
            // throws here.
            if (this.Activity != null)
            {      
                var actionBar = new EltariaActionBarBuilder()
              .HideAll()
              .Build();

                ((SelectPreferedLanguagesActivity)this.Activity).FormatEltariaMenu(actionBar);
                ((SelectPreferedLanguagesActivity)this.Activity).SupportActionBar.Title = User.TxtAddLanguageButton;
            }

            
            return view;
        }

        public override void OnStop()
        {
            base.OnStop();
            ((SelectPreferedLanguagesActivity)this.Activity)?.InitToolbar();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Back handling belongs to the activity; the null-conditional call does nothing if
                // the fragment has already been detached.
                this.Activity?.OnBackPressed();
                return true;
            }

            // Every menu item is reported as handled, whether or not it is the home button.
            return true;
        }

        /// <summary>
        /// Keys the styling by row layout id. Rows inflated from
        /// StaticSelectLanguagesRecyclerViewRow get normal 15-size text in tvValue and a colorLine
        /// painted with the theme's list separator colour.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var set = new Dictionary<int, StaticBindingSet>();

            var rowStaticBindSet = new StaticBindingSet();

            rowStaticBindSet.Bind<TextView>(Resource.Id.tvValue).Do(textView =>
            {
                ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15);
            });

            rowStaticBindSet.Bind<View>(Resource.Id.colorLine).Do(v =>
            {
                v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
            });

            set.Add(Resource.Layout.StaticSelectLanguagesRecyclerViewRow, rowStaticBindSet);
            


            return set;
        }
    }
}
