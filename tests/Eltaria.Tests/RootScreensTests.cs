/*
 * Checks the root screen's Android views as the app's own presenter shows them. Each test starts
 * the ViewModelHost, registers a RootActivity as the current top activity together with the app
 * presenter, and serves canned answers through WebApiRootServer while commands or services run. It
 * then polls until the expected fragments appear or a bound view is finished. ShownRoot and
 * TopActivity are internal so other test classes can host their screens in a root activity.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Eltaria.DataObject.Legal;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.WhatsUp;
using Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.WebViews;
using MvvmCross;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.ResourceHelpers;
using MvvmCross.Presenters;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Update;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.WebViews;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.WhatsUp;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// The root screen's side menu, bottom bar, update notice and what's-up popup as Android's
    /// presenter shows them; the newsletter screen's web view.
    /// </summary>
    [Collection("WebApiRoot")]
    public class RootScreensTests
    {
        [Fact]
        public async Task ShowMenu_ShowsTheSideMenuAndTheBottomBar_ThenTheForcedUpdateTheServerAnnounces()
        {
            ViewModelHost.Start();
            var root = new RootViewModel();
            var rootActivity = new RootActivity { ViewModel = root };
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new TopActivity(rootActivity));
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(new MvxEltariaViewPresenter(new[] { typeof(MvxEltariaViewPresenter).Assembly }));
            // The single fragment of a type inside the root activity, or null while none is shown.
            T Shown<T>() where T : Fragment => rootActivity.SupportFragmentManager.Fragments.OfType<T>().SingleOrDefault();

            // Only the version check gets an answer, one announcing a forced update. Every other
            // path gets null.
            await WebApiRootServer.ServeAsync(path => path.Contains("checkcurrentversion") ? "{\"UpdateAvailable\":true,\"ForceUpdate\":true}" : null, async () =>
            {
                await root.ShowMenuCommand.ExecuteAsync(false);
                // Waits up to about five seconds for both the update notice and the menu's
                // initialization task to complete.
                for (var i = 0; i < 200 && (Shown<DeviceUpdateFragment>() == null || Shown<MenuFragment>()?.ViewModel.InitializeTask?.IsCompleted != true); i++)
                    await Task.Delay(25);
            });

            Assert.Equal(Resource.Id.nav_host_fragment, Shown<MenuFragment>().Id);
            var bar = Shown<BottomNavigationFragment>();
            Assert.Equal(Resource.Id.bottom_navigation_container, bar.Id);
            var update = Shown<DeviceUpdateFragment>();
            Assert.True(update.ViewModel.ForceUpdate);
            // A forced update notice must not be cancelable.
            Assert.False(update.Cancelable);

            // The bar's view is created and set up by hand, so its menu items exist for the
            // visibility check.
            bar.OnViewCreated(bar.OnCreateView(LayoutInflater.From(rootActivity), null, null), null);
            Assert.True(rootActivity.BottomNavigationView.Menu.FindItem("MenuEntryHome".GetMenuEntryViewId()).IsVisible);
        }

        [Fact]
        public async Task WhatsUp_ShowsTheCompanysUnacceptedPoliciesInItsCarousel_AndClosesOnceBothAreAccepted()
        {
            ViewModelHost.Start();
            // The view model is made without running any RootViewModel constructor, because the
            // popup only needs the activity to host it.
            var rootActivity = new RootActivity { ViewModel = (RootViewModel)RuntimeHelpers.GetUninitializedObject(typeof(RootViewModel)) };
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new TopActivity(rootActivity));
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(new MvxEltariaViewPresenter(new[] { typeof(MvxEltariaViewPresenter).Assembly }));
            // Lets MvvmCross find the app's Resource class.
            Mvx.IoCProvider.RegisterSingleton<IMvxAppResourceTypeFinder>(new AppResources());
            var company = Guid.NewGuid();
            EltariaApp.Instance.CurrentCompany = new Company { Id = company };
            WhatsUpFragment Shown() => rootActivity.SupportFragmentManager.Fragments.OfType<WhatsUpFragment>().SingleOrDefault();
            // The carousel is made and sized at the end of the view's making.
            object CarouselSize() => Shown()?.View?.FindViewById<MvxCarouselRecyclerView>(Resource.Id.viewWhatsUpListItems_rvWhatsUp)?.LayoutParameters;

            // Returns two policies, terms then privacy, neither of them accepted yet for this new
            // company id.
            await WebApiRootServer.ServeAsync(path => path.Contains("/Policies")
                ? "{\"Policies\":[{\"CguType\":\"UsagePolicy\",\"SignUpText\":\"Terms\"},{\"CguType\":\"PrivacyPolicy\",\"SignUpText\":\"Privacy\"}]}"
                : null, async () =>
            {
                // Started without awaiting. The loop waits for the carousel to have RelativeLayout
                // parameters, which it only gets at the end of the view's making.
                WhatsUpService.Instance.GetItems(CancellationToken.None);
                for (var i = 0; i < 200 && CarouselSize() is not RelativeLayout.LayoutParams; i++)
                    await Task.Delay(25);
            });

            var popup = Shown().ViewModel;
            Assert.Equal(new[] { "Terms", "Privacy" }, popup.Items.Cast<WhatsUpPolicyViewModel>().Select(p => p.Title));
            Assert.IsType<RelativeLayout.LayoutParams>(CarouselSize());

            // ToList copies the items first, so accepting a policy can't disturb the loop even if
            // it changes popup.Items.
            foreach (var policy in popup.Items.Cast<WhatsUpPolicyViewModel>().ToList())
                await policy.AcceptCommand.ExecuteAsync();

            Assert.Null(Shown());
            // Accepting also stores the privacy policy as accepted for this company in
            // preferences.
            Assert.True(PreferencesService.Instance.IsPolicyAcceptedForCop(company, CguTypeSdo.PrivacyPolicy));
        }

        [Fact]
        public async Task Newsletter_ItsWebViewFetchesTheViewModelsPage()
        {
            ViewModelHost.Start();
            // The binding names Setup registers.
            var bindings = new MvxTargetBindingFactoryRegistry();
            // FillTargetFactories is a non-public instance method, so reflection calls it to fill
            // the registry with the app's binding names.
            typeof(Setup).GetMethod("FillTargetFactories", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Setup(), new object[] { bindings });
            Mvx.IoCProvider.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(bindings);
            // A page under the hub root. The server records the path the web view requests.
            var newsletter = new NewsletterFragment { ViewModel = new NewsletterViewModel { Url = GlobalConfiguration.HubRootUrl + "Home/ReadMail?mailid=12" } };
            var view = new FrameLayout(new Application());

            var paths = await WebApiRootServer.ServeAsync(_ => "<html><head><title>The December newsletter</title></head></html>",
                () => { newsletter.OnViewCreated(view, null); return Task.CompletedTask; });

            // Exactly one request was made, and it keeps the page's path and query.
            Assert.Equal(new[] { "/hub/Home/ReadMail?mailid=12" }, paths);
            // The web view's title is read from the served page's title element.
            Assert.Equal("The December newsletter", view.FindViewById<Android.Webkit.WebView>(2131233736).Title);
        }

        private sealed class AppResources : IMvxAppResourceTypeFinder
        {
            public Type Find() => typeof(Resource);
        }

        /// <summary>
        /// The root screen on top, as created: the app's presenter shows its screens in it, its drawer
        /// toggle is made and its top bar built after its first resume.
        /// </summary>
        internal static RootActivity ShownRoot()
        {
            var root = new RootActivity { ViewModel = (RootViewModel)RuntimeHelpers.GetUninitializedObject(typeof(RootViewModel)) };
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new TopActivity(root));
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(new MvxEltariaViewPresenter(new[] { typeof(MvxEltariaViewPresenter).Assembly }));
            // The drawer is looked up and assigned before InitDrawerMenu, which makes the drawer
            // toggle.
            root.DrawerLayout = root.FindViewById<AndroidX.DrawerLayout.Widget.DrawerLayout>(Resource.Id.drawer_layout);
            root.InitDrawerMenu();
            root.InvalidateOptionsMenu();
            return root;
        }

        internal sealed class TopActivity : IMvxAndroidCurrentTopActivity
        {
            public TopActivity(Activity activity) => Activity = activity;

            public Activity Activity { get; }
        }
    }
}
