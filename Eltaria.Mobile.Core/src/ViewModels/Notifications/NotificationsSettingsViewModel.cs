/*
 * Builds the notification settings screen from two sources, fetched one after the other: the
 * quiet-hours configuration and the toast preference list. It always creates a general group
 * (vibration switch, do-not-disturb entry). It adds a quietness group when the company and
 * configuration allow it, and a notifications group when toast groups exist. Each toast entry
 * carries an index into ResultsGroupsViewModel, which DisplayItems uses to open the matching
 * detail page. Returning from the do-not-disturb or quiet pages sets ComeBackFromDetailToRefresh,
 * and the next ViewAppeared rebuilds everything in the background.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ToastPreference;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.DataObject.QuietHours;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.QuietHours;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.DataObject.Mail;

#endregion

namespace Eltaria.Mobile.Core.ViewModels.Notifications
{
    public class NotificationsSettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// Set only after a load succeeds. ManageVibration ignores switch changes that arrive
        /// before then.
        /// </summary>
        public bool ViewIsLoaded { get; set; }

        private SocObservableCollection<SettingGroupViewModel> _settingsGroup;

        private bool _areDoNotDisturbEnabled;

        /// <summary>
        /// These two flags are assigned only inside InitGroups, when the quietness group is built
        /// and a configuration exists. Otherwise they keep their earlier values.
        /// </summary>
        public bool AreQuietHoursEnabled { get; set; }
        public bool AreQuietDaysEnabled { get; set; }

        /// <summary>
        /// Set after returning from the do-not-disturb or quiet-hours page, and cleared by
        /// DoViewAppeared when it starts a reload.
        /// </summary>
        public bool ComeBackFromDetailToRefresh { get; set; }

        public SocObservableCollection<SettingGroupViewModel> SettingsGroups
        {
            get => _settingsGroup;
            set => SetProperty(ref _settingsGroup, value);
        }

        public bool AreDoNotDisturbEnabled
        {
            get => _areDoNotDisturbEnabled;
            set => SetProperty(ref _areDoNotDisturbEnabled, value);
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            DoViewAppeared();
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// If either fetch or InitGroups throws, the exception is logged and swallowed.
        /// ViewIsLoaded then keeps its previous value, and the groups may be half rebuilt.
        /// </summary>
        private async Task InitializeLogic()
        {
            try
            {
                var config = await QuietHoursService.Instance.GetConfiguration();
                var toast = await ToastPreferenceService.Instance.List(CancellationToken, false);

                InitGroups(config, toast);

                ViewIsLoaded = true;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        /// <summary>
        /// Reload groups once we come back from another page
        /// </summary>
        private void DoViewAppeared()
        {
            // No reload happens before the first load has produced groups, or when no detail page
            // has asked for a refresh.
            if (SettingsGroups == null || !SettingsGroups.Any() || !ComeBackFromDetailToRefresh)
            {
                return;
            }

            // The flag is cleared before reloading, so each return from a detail page triggers at
            // most one reload.
            ComeBackFromDetailToRefresh = false;
            // Runs on the thread pool and is not awaited. Errors are handled inside
            // InitializeLogic.
            Task.Run(() => InitializeLogic());
        }

        private void InitGroups(Eltaria.DataObject.WebAPI.ApiResponses.QuietHours.GetUserQuietHoursConfigurationResponse quietHoursConfig, ToastPreferenceListResponsePcl toastPreferenceList)
        {
            // Clears the index lookup first so that positions from an earlier load cannot point at
            // stale groups.
            ResultsGroupsViewModel.Clear();

            UserQuietHoursConfigurationSdo configuration = quietHoursConfig?.Configuration;

            SettingsGroups = new SocObservableCollection<SettingGroupViewModel>();

            // The vibration switch starts from the stored preference and calls ManageVibration
            // when changed.
            List<SettingBaseItemViewModel> settings = new List<SettingBaseItemViewModel>() { new SettingBooleanItemViewModel(PreferencesService.Instance.VibrationEnabled, EmbeddedResources.Settings.TxtVibrationSwitchLabel, ManageVibration) };

            string valueDnd = EmbeddedResources.Settings.TxtDeactivated;
            // Do-not-disturb shows as activated only while DoNotDisturbUntil is later than the
            // current UTC time. An end time that has already passed shows as deactivated.
            if (configuration != null && configuration.DoNotDisturbUntil.HasValue && configuration.DoNotDisturbUntil.Value > DateTime.UtcNow)
            {
                valueDnd = EmbeddedResources.Settings.TxtActivated;
            }

            // The -5 is the index handed to DoNotDisturb, which ignores its argument.
            settings.Add(new SettingSubGroupItemViewModel(EmbeddedResources.Settings.TxtDoNotDisturb, -5, DoNotDisturb, valueDnd));

            var group = new SettingGroupViewModel(EmbeddedResources.Settings.TxtGeneralSettingsLabel, settings);
            SettingsGroups.Add(group);

            // Both conditions are required: the company parameter must be exactly true, and the
            // configuration must say the menu entry should be shown.
            if (EltariaApp.Instance.CurrentCompanyParameters?.AreQuietHoursEnabled == true && 
                quietHoursConfig != null && quietHoursConfig.ShouldDisplayMenuEntry())
            {
                var valueEnabled = EmbeddedResources.Settings.TxtDeactivated;
                var valueQuietDays = EmbeddedResources.Settings.TxtDeactivated;
                if (configuration != null)
                {
                    AreQuietHoursEnabled = configuration.AreQuietHoursEnabled;
                    var days = configuration.QuietDays;
                    if (days != null && days.Any())
                    {
                        AreQuietDaysEnabled = true;
                    }
                    else
                    {
                        AreQuietDaysEnabled = false;
                    }
                }

                if (AreQuietHoursEnabled)
                {
                    valueEnabled = EmbeddedResources.Settings.TxtActivated;
                }

                if (AreQuietDaysEnabled)
                {
                    valueQuietDays = EmbeddedResources.Settings.TxtActivated;
                }

                var quietness = new List<SettingBaseItemViewModel>
                {
                    new SettingSubGroupItemViewModel(EmbeddedResources.Settings.TxtDailyQuietHoursLabel, -10, ShowQuietDaysOrHoursParameter, valueEnabled),
                    new SettingSubGroupItemViewModel(EmbeddedResources.Settings.TxtQuietDaysLabel, -20, ShowQuietDaysOrHoursParameter, valueQuietDays)
                };

                var quietnessGroup = new SettingGroupViewModel(EmbeddedResources.Settings.TxtQuietness, quietness);
                SettingsGroups.Add(quietnessGroup);
            }

            // Without toast groups the method returns here, so no notifications group is added
            // even if mail preferences exist.
            if (toastPreferenceList == null || toastPreferenceList.Groups == null || !toastPreferenceList.Groups.Any())
            {
                return;
            }

            var toastSettings = new List<SettingBaseItemViewModel>();

            var toastPreferences = toastPreferenceList.Groups.Safe().ToGroupViewModels();

            // The lookup list is replaced with the toast groups in order. Entry i below passes i
            // to DisplayItems, so three toast groups map to indices 0, 1 and 2.
            ResultsGroupsViewModel = toastPreferences.ToList();

            for (var i = 0; i < toastPreferences.Count(); i++)
            {
                var item = toastPreferences.ElementAt(i);

                var toastSetting = new SettingSubGroupItemViewModel(item.Title, i, DisplayItems, string.Empty);
                toastSettings.Add(toastSetting);
            }

            // Specific : Mails
            if (toastPreferenceList.MailPreferences != null && toastPreferenceList.MailPreferences.Any())
            {
                var mailPreferences = toastPreferenceList.MailPreferences.ToGroupViewModels();

                // Mail groups are appended after the toast groups in the lookup list.
                ResultsGroupsViewModel.AddRange(mailPreferences.ToList());

                // A single mail entry uses the first mail preference's title and the last index in
                // the list. For example, with three toast groups and one mail group the count is
                // 4, so the index is 3.
                var toastSetting = new SettingSubGroupItemViewModel(toastPreferenceList.MailPreferences.FirstOrDefault().Title, ResultsGroupsViewModel.Count - 1, DisplayItems, string.Empty);
                toastSettings.Add(toastSetting);
            }
            
            var notifGroup = new SettingGroupViewModel(MenuStrings.MenuEntryNotifications, toastSettings);
            SettingsGroups.Add(notifGroup);

        }

        /// <summary>
        /// Index lookup shared by InitGroups, which fills it, and DisplayItems, which reads it by
        /// entry position.
        /// </summary>
        private List<SettingGroupViewModel> ResultsGroupsViewModel = new List<SettingGroupViewModel>();

        /// <summary>
        /// async void: exceptions are caught here, because no caller awaits this method.
        /// </summary>
        private async void DisplayItems(int index)
        {
            try
            {
                // Negative indices are ignored. An index past the end throws, and the catch below
                // logs it.
                if (index >= 0)
                {
                    var group = ResultsGroupsViewModel[index];

                    if (group != null)
                    {
                        Console.WriteLine(group.Title);
                        Console.WriteLine(group.Items.Count);

                        await ((IMvxNavigationService)NavigationService.Instance).Navigate<NotificationsSettingsElementViewModel, NotificationsSettingsElementViewModel.Navigation>(
                            new NotificationsSettingsElementViewModel.Navigation(group));
                    }
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        private async void ShowQuietDaysOrHoursParameter(int index)
        {
            await ((IMvxNavigationService)NavigationService.Instance)
                .Navigate<NotificationsSettingsQuietViewModel, NotificationsSettingsQuietViewModel.Navigation>(
                    new NotificationsSettingsQuietViewModel.Navigation());
            // Set when the awaited navigation call completes, so the next ViewAppeared rebuilds
            // the groups.
            ComeBackFromDetailToRefresh = true;
        }

        private async void DoNotDisturb(int newValue)
        {
            await ((IMvxNavigationService)NavigationService.Instance).Navigate<NotificationsSettingsDNDViewModel, NotificationsSettingsDNDViewModel.Navigation>(new NotificationsSettingsDNDViewModel.Navigation());
            // Same refresh request as for the quiet-hours page, so the do-not-disturb label is
            // recomputed on return.
            ComeBackFromDetailToRefresh = true;
        }

        private Task ManageVibration(bool newValue)
        {
            if (!ViewIsLoaded)
            {
                return Task.CompletedTask;
            }

            if (newValue)
            {
                // Vibrates only when the switch is turned on.
                XService.Instance.UtilitiesClient.Vibrate(1000);
            }

            // The preference is stored for both on and off once the view has loaded.
            PreferencesService.Instance.VibrationEnabled = newValue;
            return Task.CompletedTask;
        }
    }
}
