/*
 * Sets up the badge detail screen once its view is made. OnCreateView keeps the base class's view,
 * logs the screen view and, under a RootActivity, clears the action bar title. OnViewCreated then
 * runs InitLayout, which shows the badges list as a five-column grid with pixel insets and applies
 * theme colors and font sizes to the screen's text and image views.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Android.Widget;
using Eltaria.Mobile.Core.ViewModels.Badges;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Badges
{
    /// <summary>
    /// Shown in the RootViewModel host with four transition animation resources and added to the
    /// back stack; popping it uses MvxPopBackStack.Inclusive.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), 2131231443, true, 2130772005, 2130771969, 2130771968, 2130772013, popBackStackImmediateFlag: MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Inclusive)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.BadgeDetailFragment")]
    public class BadgeDetailFragment : OldFragmentBase<BadgeDetailViewModel>
    {
        View _view;

        protected override int FragmentId => 2131427377;

        protected override int SelectedMenuEntryId => 2131230756;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            // Only a RootActivity host has its title cleared; under any other activity the title
            // is left as it is.
            if (Activity is RootActivity)
            {
                ((RootActivity)Activity).SetSupportActionBarTitle(string.Empty);
            }

            return _view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
            {
                return;
            }

            // Skipped when no view was made, because InitLayout looks up its views through View,
            // which would then be null.
            InitLayout();
        }

        private void InitLayout()
        {
            int badgeSpanCount = 5;
            int badgePaddingDp = 8;
            float density = Resources.DisplayMetrics.Density;
            var badgesRecylerView = (RecyclerView)View.FindViewById<MvxRecyclerView>(2131231071);
            badgesRecylerView.SetLayoutManager(new GridLayoutManager(Context, badgeSpanCount));
            // The inset is 8 dp turned into pixels and truncated by the int cast: at density 2.0
            // it is 16 px, and at 2.625 it is 21 px.
            badgesRecylerView.AddItemDecoration(new MediaGridInset(badgeSpanCount, (int)(badgePaddingDp * density), false));

            // The same BadgesTitleColor also tints the image at the end of this method, so this
            // text and that icon match.
            View.FindViewById<TextView>(2131231072).SetTextColor(ThemeService.Instance.BadgesTitleColor.ToAndroidColor());

            // One view is styled as a title at size 17, and the next four as normal text at size
            // 15.
            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(2131231070), 17f);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(2131231069), Android.Graphics.TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(2131231074), Android.Graphics.TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(2131231067), Android.Graphics.TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(2131231068), Android.Graphics.TypefaceStyle.Normal, 15f);

            View.FindViewById<ImageView>(2131231073).SetColorFilter(ThemeService.Instance.BadgesTitleColor.ToAndroidColor());
        }
    }
}
