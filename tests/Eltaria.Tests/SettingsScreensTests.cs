/*
 * Tests that navigating through the app's navigation service puts each settings screen's fragment
 * into the root activity, and that the notification settings list follows later changes to its
 * view model's group collection. Each test first calls ViewModelHost.Start, then either builds a
 * root activity and registers it with a presenter or takes one from RootScreensTests.ShownRoot. It
 * then navigates and finds the fragment among the root's support fragments. The two list tests
 * read the RecyclerView adapter's item count before and after editing SettingsGroups, without
 * navigating again.
 */
using System.Runtime.CompilerServices;
using Android.App;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.DataObject.Mail;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Settings;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;
using MvvmCross;
using MvvmCross.Platforms.Android;
using MvvmCross.Presenters;
using MvvmCross.Views;
using Renlaro.Eltaria.Mobile.Droid;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Settings;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// The settings screen on Android: opened as the menu and the header open it, the app's
    /// presenter puts its fragment, with the view model, in the root screen.
    /// </summary>
    [Collection("WebApiRoot")]
    public class SettingsScreensTests
    {
        [Fact]
        public async Task Settings_FromTheMenu_IsShownInTheRootScreen()
        {
            ViewModelHost.Start();
            // The root screen on top; its view model is only looked at for its type.
            var root = new RootActivity { ViewModel = (RootViewModel)RuntimeHelpers.GetUninitializedObject(typeof(RootViewModel)) };
            // The root is registered as the current top activity, so the fragment searched for
            // below is looked up in this root's fragment manager.
            Mvx.IoCProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new RootScreensTests.TopActivity(root));
            // The presenter is given the assembly that holds SettingsFragment, which is where the
            // view for SettingsViewModel is looked up.
            Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(new MvxEltariaViewPresenter(new[] { typeof(SettingsFragment).Assembly }));

            await NavigationService.Instance.Navigate<SettingsViewModel>();

            // Assert.Single fails on zero as well as on two or more SettingsFragments, so a
            // duplicate presentation is also caught.
            var shown = Assert.Single(root.SupportFragmentManager.Fragments.OfType<SettingsFragment>());
            // The fragment's Id equals the container it was added to, which shows it sits in
            // content_frame.
            Assert.Equal(Resource.Id.content_frame, shown.Id);
            Assert.IsType<SettingsViewModel>(((IMvxView)shown).ViewModel);
        }

        [Fact]
        public async Task EmailNotificationSettings_WhenTheirGroupsAreCleared_ShowAnEmptyList()
        {
            ViewModelHost.Start();
            var root = RootScreensTests.ShownRoot();
            // One group holding one mail item, so the adapter is expected to start at a count of
            // 1.
            var mails = new SettingGroupViewModel("E-mails", new[] { new SettingMailItemViewModel(new MailPreferenceEntrySdo { Text = "Weekly digest", Value = true }) });

            // The cast reaches the MvvmCross generic overload that takes a navigation parameter;
            // the Navigation record is built from the single group.
            await ((MvvmCross.Navigation.IMvxNavigationService)NavigationService.Instance).Navigate<NotificationsSettingsElementViewModel, NotificationsSettingsElementViewModel.Navigation>(new(mails));
            var screen = Assert.Single(root.SupportFragmentManager.Fragments.OfType<NotificationsSettingsElementFragment>());
            var list = screen.View.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recycler_view_settings);
            Assert.Equal(1, list.GetAdapter().ItemCount);

            // The view model's collection is cleared directly, with no new navigation, so a count
            // of 0 can only come from the adapter following the collection.
            screen.ViewModel.SettingsGroups.Clear();

            Assert.Equal(0, list.GetAdapter().ItemCount);
        }

        [Fact]
        public async Task NotificationSettingsGroup_OpenedWithoutGroups_ShowsAGroupAddedLater()
        {
            ViewModelHost.Start();
            var root = RootScreensTests.ShownRoot();

            // Navigating with null as the group still leaves a SettingsGroups collection that can
            // be added to below.
            await ((MvvmCross.Navigation.IMvxNavigationService)NavigationService.Instance).Navigate<NotificationsSettingsElementViewModel, NotificationsSettingsElementViewModel.Navigation>(new(null));
            var screen = Assert.Single(root.SupportFragmentManager.Fragments.OfType<NotificationsSettingsElementFragment>());
            var list = screen.View.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recycler_view_settings);

            screen.ViewModel.SettingsGroups.Add(new SettingGroupViewModel("E-mails", new[] { new SettingMailItemViewModel(new MailPreferenceEntrySdo { Text = "Weekly digest", Value = true }) }));

            // The adapter may be null on a screen opened without groups; the null-conditional lets
            // that case fail the assertion, since null is not 1, instead of throwing.
            Assert.Equal(1, list.GetAdapter()?.ItemCount);
        }
    }
}
