/*
 * Lets an admin compose a new alert: a title, begin and end dates, display and translation
 * switches, and a rich-text description. OnViewCreated creates a GestureDetector. InitLayout then
 * themes the controls, wires the date labels to the view model's picker commands, and loads
 * ViewModel.AlertText into a WebView preview. A single tap on the preview, like a click on the
 * add-description button, opens the CrossTEditor editor through ShowTEditor. Accepted HTML is kept
 * in currentHtml, written to ViewModel.AlertText and rendered again in the preview, and
 * OnDestroyView destroys the WebView.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminAlerts;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;
using Serilog;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Debug = System.Diagnostics.Debug;
using EmbeddedResources = Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.WhatsUp
{
    [MvxFragmentPresentation(typeof(RootViewModel),
        Resource.Id.content_frame, true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.alerts.CreateAlertFragment")]
    public class CreateAlertFragment : FragmentBase<CreateAlertViewModel>, View.IOnTouchListener, GestureDetector.IOnGestureListener
    {
        private WebView webView;
        private Button addDescriptionButton;
        /// <summary>
        /// Created in OnViewCreated before InitLayout attaches the touch listener, so OnTouch
        /// always finds it set.
        /// </summary>
        GestureDetector mGestureDetector;

        protected override int FragmentId => Resource.Layout.fragment_admin_create_alert;
        protected override int SelectedMenuEntryId => Resource.Id.menu_entry_dashboard;
        protected override bool ShouldLockDrawerMenu => true;

        /// <summary>
        /// Holds the last HTML accepted from the editor and is passed back in each time the editor
        /// opens. An empty value means no description has been accepted yet.
        /// </summary>
        private string currentHtml = "";

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            return view;
        }

        /// <summary>
        /// Navigation goes through the view model's GoBackCommand, and true is returned so the
        /// press is treated as handled.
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
        /// Shows RootActivity's back arrow when the fragment pauses. The cast throws
        /// InvalidCastException under any other activity.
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

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Once the view is gone, the window's soft input mode is set to AdjustPan.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
            // Setting webView to null means a repeated call skips this block. The order is: clear
            // focus, destroy the native view, then dispose the managed wrapper.
            if (webView != null)
            {
                webView.ClearFocus();
                webView.Destroy();
                webView.Dispose();
                webView = null;
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view is null)
            {
                return;
            }

            // The fragment itself receives the gesture callbacks implemented below.
            mGestureDetector = new GestureDetector(Context, this);

            this.SetSupportActionBarTitle();
            this.InitLayout();
        }

        protected override void SetSupportActionBarTitle()
        {
            ((AppCompatActivity)(RootActivity)Activity).SupportActionBar.Title = EmbeddedResources.AdminAlert.TxtAdminNewAlertTitle;
        }

        private void InitLayout()
        {

            EditText lblAlertTitle = this.View.FindViewById<EditText>(Resource.Id.viewAlertFragment_edtENGName);
            ThemeHelper.FormatViewEdit(lblAlertTitle);

            TextView lblNavTitle = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblNavTitle);
            ThemeHelper.FormatViewTitle(lblNavTitle);

            TextView lblBeginDate = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_edtBeginDate);
            ThemeHelper.FormatViewText(lblBeginDate, TypefaceStyle.Normal, 15);
            // Tapping the begin date runs the view model's begin picker command. The cast on the
            // next line requires this label's background to be a GradientDrawable, or it throws
            // InvalidCastException. The same applies to the end date label.
            lblBeginDate.Click += BeginDate_Click;
            ((GradientDrawable)lblBeginDate.Background).SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            TextView lblEndDate = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_edtEndDate);
            ThemeHelper.FormatViewText(lblEndDate, TypefaceStyle.Normal, 15);
            lblEndDate.Click += EndDate_Click;
            ((GradientDrawable)lblEndDate.Background).SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            TextView lblDateTimeDescription = this.View.FindViewById<TextView>(Resource.Id.viewAlert_lblDatesDescription);
            ThemeHelper.FormatViewText(lblDateTimeDescription, TypefaceStyle.Normal, 15);

            TextView lblAlertText = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblAlertText);
            ThemeHelper.FormatViewText(lblAlertText, TypefaceStyle.Normal, 15);

            TextView lblBeginTimingFrench = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblDisplayPermanentText);
            ThemeHelper.FormatViewText(lblBeginTimingFrench, TypefaceStyle.Normal, 15);

            TextView lblEndTimingFrench = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblAutomaticRefreshText);
            ThemeHelper.FormatViewText(lblEndTimingFrench, TypefaceStyle.Normal, 15);

            TextView lblTranslationText = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblTranslationText);
            ThemeHelper.FormatViewText(lblTranslationText, TypefaceStyle.Normal, 15);

            Switch cbxDisplayPermanent = this.View.FindViewById<Switch>(Resource.Id.viewAlertFragment_cbxDisplayPermanent);
            ThemeHelper.FormatSwitch(cbxDisplayPermanent);

            TextView lblEngToFrench = this.View.FindViewById<TextView>(Resource.Id.viewAlertFragment_lblEnableAutomaticFrenchTranslation);
            ThemeHelper.FormatViewText(lblEngToFrench, TypefaceStyle.Normal, 15);

            Switch cbxEngFrench = this.View.FindViewById<Switch>(Resource.Id.viewAlertFragment_cbxEnableAutomaticFrench);
            ThemeHelper.FormatSwitch(cbxEngFrench);

            TextView lblAlertsDisplayStatus = this.View.FindViewById<TextView>(Resource.Id.viewAlertListFragment_lblDisplayStatusTitle);
            ThemeHelper.FormatViewText(lblAlertsDisplayStatus, TypefaceStyle.Normal, 15);
            TextView lblAlertsDisplayStatusResult = this.View.FindViewById<TextView>(Resource.Id.viewAlertListFragment_lblDisplayStatusResutl);
            ThemeHelper.FormatViewText(lblAlertsDisplayStatusResult, TypefaceStyle.Normal, 15);
            // The display-status result is colored with BadTermsColor instead of the usual themed
            // text color.
            lblAlertsDisplayStatusResult.SetTextColor(ThemeService.Instance.BadTermsColor.ToAndroidColor());

            Button btnSave = this.View.FindViewById<Button>(Resource.Id.viewAlert_btnAddAlertLabel);
            ThemeHelper.FormatViewButton(btnSave);

            this.View.FindViewById<RelativeLayout>(Resource.Id.admin_main_content).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            // An alpha of 200 out of 255 makes the background set on the line above about 78
            // percent opaque.
            this.View.FindViewById<RelativeLayout>(Resource.Id.admin_main_content).Background.SetAlpha(200);

            var deleteImage = this.View.FindViewById<ImageView>(Resource.Id.viewAlertFragment_btnAlertDelete);
            deleteImage.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            // This button's click opens the description editor. ShowTEditor hides it once a
            // description is accepted and shows it again while none exists.
            addDescriptionButton = this.View.FindViewById<Button>(Resource.Id.viewAlert_btnAddAlertLabel);


            webView = View.FindViewById<WebView>(Resource.Id.viewAlert_wvAlert);
            webView.SetBackgroundColor(ThemeService.Instance.EditBackgroundColor.ToAndroidColor());
            // The preview starts from ViewModel.AlertText, wrapped in a page whose style block
            // comes from ThemeHelper.GetCss for the edit background color. It is loaded with a
            // null base URL and UTF-8 encoding.
            webView.LoadDataWithBaseURL(null, "<html><style>" + ThemeHelper.GetCss(ThemeService.Instance.EditBackgroundColor) + "</style><body>" + ViewModel.AlertText + "</body></html>", "text/html; charset=utf-8", "utf-8", null);
            // The async handler lets the click await the editor without blocking the UI thread.
            addDescriptionButton.Click += async delegate
            {
                await this.ShowTEditor();
            };
            // Touches on the preview go to OnTouch, which feeds them to the gesture detector.
            webView.SetOnTouchListener(this);
        }

        private void EndDate_Click(object sender, EventArgs e)
        {
            ViewModel.ShowEndDateTimePickerCommand.Execute();
        }

        private void BeginDate_Click(object sender, EventArgs e)
        {
            ViewModel.ShowBeginDateTimePickerCommand.Execute();
        }

        /// <summary>
        /// Starts the editor without awaiting it, so the synchronous gesture callbacks can return
        /// right away.
        /// </summary>
        private async void ShowWebEditor()
        {
            await ShowTEditor();
        }

        public async Task ShowTEditor()
        {
            try
            {
                // Opens the editor, passing currentHtml, the description label text, the CSS from
                // ThemeHelper.GetCss and the placeholder text, then awaits its response.
                var response = await CrossTEditor.Current.ShowTEditor
                (currentHtml,
                EmbeddedResources.AdminAlert.TxtAdminNewAlertDescriptionLabel,
                 null, true, ThemeHelper.GetCss(), EmbeddedResources.AdminAlert.TxtAdminNewAlertEditorPlaceholder);

                // A reply only counts as a description when it is non-empty and not just the
                // placeholder string. For example, returning the placeholder unchanged goes to the
                // else branch.
                if (!string.IsNullOrEmpty(response.HTML) && !response.HTML.ToString().Equals(EmbeddedResources.AdminAlert.TxtAdminNewAlertEditorPlaceholder))
                {
                    currentHtml = response.HTML.ToString();
                    webView.Visibility = ViewStates.Visible;
                    addDescriptionButton.Visibility = ViewStates.Gone;
                    // The view model receives the raw editor HTML, while only the preview gets the
                    // surrounding html and style wrapper.
                    ViewModel.AlertText = response.HTML.ToString();
                    webView.LoadDataWithBaseURL(null, "<html><style>" + ThemeHelper.GetCss(ThemeService.Instance.EditBackgroundColor) + "</style><body>" + response.HTML + "</body></html>", "text/html; charset=utf-8", "utf-8", null);

                }
                else
                {
                    // An empty or placeholder reply keeps any previously accepted description
                    // visible. Only when nothing has been accepted yet does the preview hide and
                    // the add button reappear.
                    if (string.IsNullOrEmpty(currentHtml))
                    {
                        webView.Visibility = ViewStates.Gone;
                        addDescriptionButton.Visibility = ViewStates.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A confirmed single tap opens the editor and reports the event as consumed.
        /// </summary>
        public bool OnSingleTapConfirmed(MotionEvent e)
        {
            ShowWebEditor();
            return true;
        }

        /// <summary>
        /// Returns true for every menu item without acting on it.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
#pragma warning disable IDE0059 // Une affectation de valeur est inutile
            int id = item.ItemId;
#pragma warning restore IDE0059 // Une affectation de valeur est inutile
            return true;
        }

        /// <summary>
        /// The detector's own return value is discarded, and returning false leaves the touch to
        /// the WebView's normal handling, such as scrolling. So the results of the gesture
        /// callbacks below do not decide whether the WebView handles a touch.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            mGestureDetector.OnTouchEvent(e);
            return false;
        }

        public bool OnDown(MotionEvent e)
        {
            return false;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            return false;
        }

        public void OnLongPress(MotionEvent e)
        {
            return;
        }

        /// <summary>
        /// Scrolls are reported to the detector as consumed. This has no effect on the WebView,
        /// because OnTouch still returns false.
        /// </summary>
        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return true;
        }

        public void OnShowPress(MotionEvent e)
        {
            return;
        }

        /// <summary>
        /// A tap-up also opens the editor, returning false.
        /// </summary>
        public bool OnSingleTapUp(MotionEvent e)
        {
            ShowWebEditor();
            return false;
        }
    }
}
