/*
 * Shows the details of one alert in the content frame, with the drawer locked and the dashboard
 * menu entry selected. The base class supplies the view, and OnCreateView records it with
 * AppLogger. Once the view exists, OnViewCreated sets the action bar title from ViewModel.Title,
 * and InitLayout styles the labels, progress bar, header and navigation bar with ThemeHelper and
 * ThemeService colors. Back presses go to the view model's GoBackCommand, and pausing or
 * destroying the fragment asks RootActivity to show its back arrow.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Alert;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;
using Microsoft.AppCenter.Analytics;
using Serilog;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.WhatsUp
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.alerts.AlertDetailsFragment")]
    public class AlertDetailsFragment : FragmentBase<AlertItemDetailsViewModel>
    {
        private View _v;

        protected override int FragmentId => Resource.Layout.fragment_alert_details;
        protected override int SelectedMenuEntryId => Resource.Id.menu_entry_dashboard;
        protected override bool ShouldLockDrawerMenu => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this._v = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            return _v;
        }

        /// <summary>
        /// Hands navigation to the view model and returns true, so the press counts as handled
        /// here.
        /// </summary>
        public override bool OnBackPressed()
        {
            this.ViewModel.GoBackCommand.Execute();
            return true;
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Shows the activity's back arrow before the base pause runs. Activity is cast to
        /// RootActivity, so hosting this fragment in any other activity throws
        /// InvalidCastException.
        /// </summary>
        public override void OnPause()
        {
            ((RootActivity)Activity).ShowBackArrow();
            base.OnPause();
        }

        public override void OnDestroy()
        {
            ((RootActivity)Activity).ShowBackArrow();
            base.OnDestroy();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Setting the title and styling the layout both need the view, so a null view skips
            // both steps.
            if (view is null)
                return;
            this.SetSupportActionBarTitle();
            this.InitLayout();
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(this.ViewModel.Title);
        }

        /// <summary>
        /// Every id looked up here must exist in fragment_alert_details. FindViewById returns null
        /// for a missing id, and the direct calls on lblAlerts, navBarLayout, lblBackImage and
        /// navDeleteImage would then throw NullReferenceException.
        /// </summary>
        private void InitLayout()
        {

            TextView lblAlertUserName = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_edtENGName);
            // The user name is the only bold label, at size 17. The other detail labels below use
            // normal weight at size 15.
            ThemeHelper.FormatViewText(lblAlertUserName, TypefaceStyle.Bold, 17);

            TextView lblAlertCreationDate = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblAlertCreationDate);
            ThemeHelper.FormatViewText(lblAlertCreationDate, TypefaceStyle.Normal, 15);

            TextView lblBeginDate = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblBeginDate);
            ThemeHelper.FormatViewText(lblBeginDate, TypefaceStyle.Normal, 15);

            TextView lblEndDate = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_edtEndDate);
            ThemeHelper.FormatViewText(lblEndDate, TypefaceStyle.Normal, 15);

            TextView lblShowDateTime = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblShowDateTime);
            ThemeHelper.FormatViewText(lblShowDateTime, TypefaceStyle.Normal, 15);

            TextView lblAutomaticRefresh = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblAutomaticRefresh);
            ThemeHelper.FormatViewText(lblAutomaticRefresh, TypefaceStyle.Normal, 15);

            TextView lblAlertText = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblText);
            // The alert body is styled with FormatViewTextAlertUser rather than FormatViewText,
            // and in italics.
            ThemeHelper.FormatViewTextAlertUser(lblAlertText, TypefaceStyle.Italic, 15);
            
            TextView lblCreatedModifiedDate = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblCreatedModifiedDate);
            ThemeHelper.FormatViewText(lblCreatedModifiedDate, TypefaceStyle.Normal, 15);

            TextView lblCreatedBy = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblCreatedBy);
            ThemeHelper.FormatViewText(lblCreatedBy, TypefaceStyle.Normal, 15);

            TextView lblModifiedBy = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblModifiedBy);
            ThemeHelper.FormatViewText(lblModifiedBy, TypefaceStyle.Normal, 15);

            TextView lblAlert = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblAlert);
            ThemeHelper.FormatViewText(lblAlert, TypefaceStyle.Normal, 15);

            ProgressBar pbPushRegister = this.View.FindViewById<ProgressBar>(Resource.Id.viewAlertFragment_pbLoadingAlerts);
            ThemeHelper.FormatProgressBar(pbPushRegister);

            var lblAlerts = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblAlerts);
            // The header takes the primary background color as its text color, at 30 dip and bold.
            // SetTypeface keeps the current typeface and changes only its style.
            lblAlerts.SetTextColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
            lblAlerts.SetTextSize(Android.Util.ComplexUnitType.Dip, 30);
            lblAlerts.SetTypeface(lblAlerts.Typeface, TypefaceStyle.Bold);
            
            var navBarLayout = this.View.FindViewById<LinearLayout>(Resource.Id.viewAlertFragment_llNavBar);
            // A new rounded drawable replaces the navigation bar background. The radius of 30 is
            // in pixels, so the visible rounding depends on screen density.
            var shape = new GradientDrawable();
            shape.SetCornerRadius(30);
            shape.SetColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
            navBarLayout.SetBackgroundDrawable(shape);

            var lblBackImage = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblBackImage);
            // The back label and delete icon use the primary foreground color, so they contrast
            // with the primary background color that fills the bar.
            lblBackImage.SetTextColor(ThemeService.Instance.PrimaryForegroundColor.ToAndroidColor());

            var navDeleteImage = this.View.FindViewById<ImageView>(Resource.Id.viewAlertFragment_navDeleteIcon);
            navDeleteImage.SetColorFilter(ThemeService.Instance.PrimaryForegroundColor.ToAndroidColor());
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
        }

        /// <summary>
        /// Reads the item id but does not use it, and returns true for every menu item without
        /// acting on it.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
#pragma warning disable IDE0059 // Une affectation de valeur est inutile
            int id = item.ItemId;
#pragma warning restore IDE0059 // Une affectation de valeur est inutile
            return true;
        }
    }
}
