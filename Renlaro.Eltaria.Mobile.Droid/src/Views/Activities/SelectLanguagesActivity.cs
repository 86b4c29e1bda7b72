/*
 * Shows a portrait screen for SelectLanguagesViewModel, made up of a themed toolbar whose up arrow
 * acts as the back button and a recycler list of language items. OnCreate sets the content view
 * and installs the toolbar as the support action bar. It then tints the toolbar, titles it with
 * User.TxtAddLanguageButton, and calls InitLayout. InitLayout applies the ThemeService colors and
 * attaches a StaticBindableRecyclerAdapter. That adapter gets its per-item styling from
 * GetStaticBindingSet, which builds the styling for the item_lang layout.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.View.Menu;
using AndroidX.AppCompat.Widget;
using AndroidX.CoordinatorLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using MvvmCross.DroidX.RecyclerView;
using Eltaria.Mobile.Common.Services;
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.User;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.Services.Theme;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using ActionMenuView = Android.Widget.ActionMenuView;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, NoHistory = false)]
    [Register("renlaro.eltaria.mobile.droid.views.activities.SelectLanguagesActivity")]
    public class SelectLanguagesActivity : BaseActivity<SelectLanguagesViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AppLogger.Instance.TrackView(this);

            // The content view must be set before any FindViewById call here or in InitLayout, or
            // those lookups find nothing.
            SetContentView(Resource.Layout.activity_select_language);
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // SupportActionBar refers to this toolbar only after this call, so the title and
            // home-button settings below depend on it.
            SetSupportActionBar(toolbar);
            // Tints only the children the toolbar holds at this moment, such as the up button once
            // the support action bar is set.
            ColorizeToolbar(toolbar);
            SupportActionBar.Title = User.TxtAddLanguageButton;
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            InitLayout();
        }

        /// <summary>
        /// Every item is reported as handled by returning true, so nothing reaches the base
        /// handling. Only the Home item, the up arrow, triggers an action.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId != Android.Resource.Id.Home)
            {
                return true;
            }

            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                // The up arrow behaves exactly like the back button.
                OnBackPressed();
            }

            return true;
        }

        private void InitLayout()
        {
            var coordinatorLayout = FindViewById<CoordinatorLayout>(Resource.Id.root_layout);
            coordinatorLayout.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());
            var recylcerView = FindViewById<MvxRecyclerView>(Resource.Id.recyclerView);
            // The as cast yields null if BindingContext is not an IMvxAndroidBindingContext,
            // rather than throwing.
            recylcerView.Adapter = new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
        }

        /// <summary>
        /// Builds the styling map for the adapter, keyed by item layout resource id. Here it has a
        /// single entry, for item_lang, which sets the label text to size 15 and colors the divider
        /// line with the theme's list separator color.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSet = new Dictionary<int, StaticBindingSet>();

            var staticBindingItemSingle = new StaticBindingSet();
            staticBindingItemSingle.Bind<TextView>(Resource.Id.lang_label).Do(textView =>
            {
                ThemeHelper.FormatViewText(textView, size: 15);
            });

            staticBindingItemSingle.Bind<View>(Resource.Id.line_divider).Do(v =>
            {
                v.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
            });

            staticBindingSet.Add(Resource.Layout.item_lang, staticBindingItemSingle);

            return staticBindingSet;
        }

        /// <summary>
        /// Tints toolbar content in the theme's top-menu foreground color. Multiply mode multiplies
        /// each pixel by the color, so a white icon takes the exact theme color and a black one
        /// stays black.
        /// </summary>
        private void ColorizeToolbar(Toolbar toolbar)
        {
            var colorFilter = new PorterDuffColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor(), PorterDuff.Mode.Multiply);

            for (var i = 0; i < toolbar.ChildCount; i++)
            {
                var child = toolbar.GetChildAt(i);

                if (child is ImageButton imageButton)
                {
                    imageButton.Drawable.SetColorFilter(new PorterDuffColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor(), PorterDuff.Mode.Multiply));
                    // An ImageButton is fully handled here, so the ActionMenuView check is skipped
                    // for it.
                    continue;
                }

                if (child is ActionMenuView actionMenuView)
                {
                    for (var j = 0; j < actionMenuView.ChildCount; j++)
                    {
                        var innerChild = actionMenuView.GetChildAt(j);
                        if (innerChild is ActionMenuItemView actionMenuItemView)
                        {
                            // GetCompoundDrawables returns four slots (left, top, right, bottom),
                            // and unused slots hold null.
                            var drawablesCount = actionMenuItemView.GetCompoundDrawables().Length;
                            for (var k = 0; k < drawablesCount; k++)
                            {
                                if (actionMenuItemView.GetCompoundDrawables()[k] != null)
                                {
                                    // The copy is required because a C# for-loop variable is
                                    // shared by all iterations. Without it, every posted lambda
                                    // would read k after the loop ends (4) and index past the
                                    // array.
                                    var finalK = k;
                                    // The drawable is fetched again when the posted action runs on
                                    // the view's message queue, not at the time it is posted.
                                    innerChild.Post(() => actionMenuItemView.GetCompoundDrawables()[finalK].SetColorFilter(colorFilter));
                                }
                            }
                        }
                    }
                }
            }
            // The title and subtitle get the same foreground color as the icons.
            toolbar.SetTitleTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
            toolbar.SetSubtitleTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
        }

    }
}
