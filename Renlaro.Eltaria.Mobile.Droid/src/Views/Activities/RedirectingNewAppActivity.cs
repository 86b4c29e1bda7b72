/*
 * Displays a single portrait screen for RedirectingNewAppViewModel. It inflates that screen's
 * layout and applies the app theme's colours and text styles to the toolbar, the dialog box, the
 * message and the button. The activity launches as a single task that clears on launch, and it is
 * not exported, so only this app can start it.
 */
using Android.App;
using Android.OS;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.DroidX.RecyclerView;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities.Navigator;
using Eltaria.Mobile.Core.ViewModels.AppIntegrity;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    [Activity(Name = "renlaro.eltaria.mobile.droid.views.activities.RedirectingNewAppFragment",
        Theme = "@style/RootTheme",
        LaunchMode = LaunchMode.SingleTask,
        ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
        ClearTaskOnLaunch = true,
        Exported = false)]
    public class RedirectingNewAppActivity : BaseActivity<RedirectingNewAppViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Initialises .NET MAUI Essentials with this activity before the layout is set, so
            // Essentials APIs can use it.
            Microsoft.Maui.ApplicationModel.Platform.Init(this, savedInstanceState);
            SetContentView(Resource.Layout.fragment_redirecting_new_app);
            // This must follow SetContentView, because the FindViewById calls inside rely on the
            // inflated layout.
            InitLayout();

        }

        private void InitLayout()
        {
            var appBar = FindViewById<RelativeLayout>(Resource.Id.toolbarLayout);
            appBar.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            var dialog = FindViewById<LinearLayout>(Resource.Id.redirecting_new_fragment_dialog);
            var gD = new Android.Graphics.Drawables.GradientDrawable();
            // The dialog's rounded background is built in code so its fill can follow the theme
            // colour; the radius is in pixels.
            gD.SetCornerRadius(30);
            gD.SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            dialog.Background = gD;


            // The message is set to bold at size 17 through the shared theme helper, which keeps
            // it consistent with other screens.
            ThemeHelper.FormatViewText(FindViewById<TextView>(Resource.Id.redirecting_new_fragment_textview), Android.Graphics.TypefaceStyle.Bold, 17);
            ThemeHelper.FormatButtonOk(FindViewById<Button>(Resource.Id.redirecting_new_fragment_btn));
        }
    }
}
