/*
 * Builds the settings screen as groups of rows and applies the changes made on those rows.
 * Initialize subscribes to the fingerprint toggle message, fills a general group and an advanced
 * group whose rows depend on platform, OS theme, biometric hardware and company parameters, and
 * then sets ViewIsLoaded. Each toggle handler returns early until that flag is set. New values go
 * to the app singleton and PreferencesService. Dark mode, wall V2 and read-state changes then run
 * the cache clear, which resets the player, clears the cache, resets the app and sets
 * CompanyChangeDone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Eltaria.DataObject.WebAPI.ApiRequests.UserProfile;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Display;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Settings;
using Eltaria.Mobile.Core.Services.Biometrics;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Cache;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.UI.Views.Biometrics;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Biometrics;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.Diagnostic;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;
using Eltaria.Mobile.Theme;
using Resources = Eltaria.Mobile.EmbeddedResources.Settings;

namespace Eltaria.Mobile.Core.ViewModels.Settings
{
    /// <summary>
    /// View model for the settings screen, whose rows are SettingGroupViewModel groups built once
    /// in InitializeLogic.
    /// </summary>
    public class SettingsViewModel : BaseViewModel
    {
        // Private
        private MvxObservableCollection<SettingGroupViewModel> _settingsGroup;
        /// <summary>
        /// False after initialization and set to true when a cache clear completes.
        /// </summary>
        private bool _companyChangeDone;
        /// <summary>
        /// Filled by reference when InitializeLogic subscribes, and kept here for the life of the
        /// view model.
        /// </summary>
        private MvxSubscriptionToken _toggleFingerprintToken;

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public override void ViewAppeared()
        {
            DoViewAppeared();
        }

        // Commands
        public IMvxAsyncCommand<object> ToggleFingerprintCommand => new MvxAsyncCommand<object>(DoToggleFingerprint);

        // Labels
        public string TxtTitleLabel => Resources.TxtTitleLabel;

        public string TxtNotificationsSwitchLabel => Resources.TxtNotificationsSwitchLabel;

        public string TxtVibrationSwitchLabel => Resources.TxtVibrationSwitchLabel;

        public string TxtNotificationsOnLabel => Resources.TxtNotificationsOnLabel;

        public string TxtNotificationsOffLabel => Resources.TxtNotificationsOffLabel;

        public string TxtVibrationOnLabel => Resources.TxtVibrationOnLabel;

        public string TxtVivrationOffLabel => Resources.TxtVivrationOffLabel;

        // Public
        public bool ViewIsLoaded { get; set; }

        public MvxObservableCollection<SettingGroupViewModel> SettingsGroups
        {
            get => _settingsGroup;
            set => SetProperty(ref _settingsGroup, value);
        }

        public bool CompanyChangeDone
        {
            get => _companyChangeDone;
            set => SetProperty(ref _companyChangeDone, value);
        }


        // Async command parameters can be null if multiple bindings has been done with the same command
        private async Task DoToggleFingerprint(object context)
        {
            // Ignores toggles that arrive before InitializeLogic has finished building the rows.
            if (!ViewIsLoaded)
            {
                return;
            }

            // Finds the fingerprint row across all groups, which exists only when
            // InitGeneralSettings found that the device can authenticate with a fingerprint.
            var fingerprintSettingViewModel = SettingsGroups
                .Safe()
                .SelectMany(g => g.Items)
                .OfType<SettingFingerprintItemViewModel>()
                .FirstOrDefault();
            if (fingerprintSettingViewModel == null)
            {
                return;
            }

            try
            {
                // If we want to enable biometrics
                if (fingerprintSettingViewModel.IsAllowed)
                {
                    // In this branch the row already shows the new "on" state. Only a Granted
                    // permission result keeps it on, and any other result switches both the row
                    // and the preference back off.
                    try
                    {
                        // Check for biometrics availability
                        if (await BiometricsService.Instance.ValidateFingerprintPermission(context, typeof (SettingsViewModel)) ==
                            FingerprintPermissionResult.Granted)
                        {
                            // Set allowed
                            fingerprintSettingViewModel.IsAllowed = true;
                            PreferencesService.Instance.EnableBiometrics = true;
                        }
                        else
                        {
                            fingerprintSettingViewModel.IsAllowed = false;
                            PreferencesService.Instance.EnableBiometrics = false;
                        }
                    }
                    catch (Exception exception)
                    {
                        // A failing permission check also clears stored biometrics, turns the row
                        // and preference off, and then reports the error.
                        XService.Instance.BiometricsClient.ClearBiometrics();
                        fingerprintSettingViewModel.IsAllowed = false;
                        PreferencesService.Instance.EnableBiometrics = false;
                        ManageViewModelException(exception);
                    }
                }
                else
                {
                    // Turning the feature off clears stored biometrics and the preference, and
                    // leaves the row's value as it is.
                    XService.Instance.BiometricsClient.ClearBiometrics();
                    PreferencesService.Instance.EnableBiometrics = false;
                }

                // Copies the preference into the app flag, so both hold the same value whichever
                // branch ran.
                EltariaApp.Instance.IsBiometricsEnabled = PreferencesService.Instance.EnableBiometrics;

                AppLogger.Instance.TrackEvent("ToggleFingerprint");
            }
            catch (Exception e)
            {
                // The outer catch resets only the row, and the tracking event above is skipped.
                fingerprintSettingViewModel.IsAllowed = false;
                ManageViewModelException(e);
            }
        }

        private Task DoSetDarkMode(bool newValue)
        {
            if (!ViewIsLoaded)
            {
                return Task.CompletedTask;
            }

            // Applies the theme at once and persists it, then the cache clear resets the app.
            ThemeService.Instance.UseDarkMode = newValue;
            PreferencesService.Instance.DarkModeEnabled = newValue;

            return DoClearCache();
        }

        private Task DoManageScreenShot(bool newValue)
        {
            if (!ViewIsLoaded)
            {
                return Task.CompletedTask;
            }

            // The screenshot choice is kept only on the app instance for this session, not in
            // PreferencesService. No cache clear follows, just the context updater notification.
            EltariaApp.Instance.IsScreenShotAvailableForCurrentSession = newValue;
            XService.Instance.ContextUpdater.OnScreenshotEnabledSettingChanged();

            return Task.CompletedTask;
        }

        private Task ManageWallV2(bool newValue)
        {
            if (!ViewIsLoaded)
            {
                return Task.CompletedTask;
            }

            // Updates both the app flag and the stored preference before the app reset.
            EltariaApp.Instance.IsWallV2Enabled = newValue;
            PreferencesService.Instance.WallV2Enabled = newValue;

            return DoClearCache();
        }

        private async Task ManageReadWallPost(bool newValue)
        {
            if (!ViewIsLoaded)
            {
                return;
            }

            // The read-state choice is saved on the server first.
            var response = await UserProfileService.Instance.SaveMarkReadPost(new SaveMarkReadPostRequest
            {
                MarkReadPost = newValue,
            });

            // A null response or Success false leaves the local preference unchanged, but the
            // cache is cleared in both cases.
            if (response?.Success ?? false)
            {
                PreferencesService.Instance.WallReadStateEnabled = newValue;
            }

            await DoClearCache();
        }

        // Diagnostic
        private Task DoDiagnostic()
        {
            // The cast gives access to the parameterless Navigate overload for the diagnostic
            // screen.
            return ((IMvxNavigationService)NavigationService.Instance).Navigate<DiagnosticViewModel>();
        }

        // Clear cache
        private async Task DoClearCache()
        {
            // The busy state stays raised for the whole player reset and app reset.
            IsLoading = true;
            MvxViewModelExtensions.IsBusy(this, true);

            // This will fix issues when countries code change from a module to another
            XService.Instance.GlobalPlayerClient.ClearPlayer();

            // Clear all local data and force relogin
            await CacheService.Instance.DoClearCacheAndResetApp();
            // Set only after the reset has been awaited, marking that a reset happened on this
            // screen.
            CompanyChangeDone = true;

            IsLoading = false;
            MvxViewModelExtensions.IsBusy(this, false);
        }

        // Doc clear encrypted chat
        private async Task DocClearEncryptedChat()
        {
            // Asks for confirmation with the secret-chat labels, and the result comes back as a
            // BoolResult.
            var clearUserPostsPopupResult = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, BoolResult>(
                new GenericConfirmRemoveViewModel.Navigation(
                    Resources.TxtClearSecretChatPopupLabel,
                    Resources.TxtClearSecretChatButtonYesLabel,
                    Resources.TxtClearSecretChatButtonNoLabel
                ));

            // A null result means the popup closed with no answer. Nothing happens in that case
            // and no event is tracked.
            if (clearUserPostsPopupResult != null)
            {
                IsLoading = true;
                MvxViewModelExtensions.IsBusy(this, true);

                // A "no" answer still raises and lowers the busy state and tracks the event, and
                // only skips the clear. Errors from the clear are reported, and the busy state is
                // still lowered afterwards.
                if (clearUserPostsPopupResult.Value)
                {
                    try
                    {
                        await SignalRService.Instance.ClearEncryptedChat();
                    }
                    catch (Exception e)
                    {
                        ManageViewModelException(e);
                    }
                }

                AppLogger.Instance.TrackEvent("ClearEncryptedChat");

                IsLoading = false;
                MvxViewModelExtensions.IsBusy(this, false);
            }
        }

        // Initialize datas and feedback UI
        private Task InitializeLogic()
        {
            try
            {
                // A fresh screen starts with no reset recorded.
                CompanyChangeDone = false;
                // The fingerprint row only publishes its new value; this screen runs the toggle.
                EltariaMvxMessenger.Instance.Subscribe<ToggleFingerprintMessage>(ref _toggleFingerprintToken, _ => DoToggleFingerprint(null));
                // The collection is created before the Init methods add to it. Their call order
                // puts the general group above the advanced group.
                SettingsGroups = new MvxObservableCollection<SettingGroupViewModel>();

                InitGeneralSettings();
                InitAdvancedSettings();
            }
            catch (Exception e)
            {
                // A failure while building rows is reported, and initialization still completes.
                ManageViewModelException(e);
            }

            // Set even when building failed, so the handlers become active however initialization
            // ends.
            ViewIsLoaded = true;
            return Task.CompletedTask;
        }

        private void DoViewAppeared()
        {
            // Hides the bottom navigation each time the screen appears.
            this.IsBottomNavigationVisible(false);
        }

        // General settings
        private void InitGeneralSettings()
        {
            var settings = new List<SettingBaseItemViewModel>();

            // Offer dark mode switch only if OS is neither in light nor dark mode.
            // If isLight or isDark is true, don't offer the user to use a user theme because it means that the user is already choosing his display theme at OS level
            if (EltariaApp.Instance.CurrentDevice.IsDroid && XService.Instance.DisplayClient.GetOsTheme() == OsTheme.Other)
            {
                // The dark mode row starts from the stored preference and calls DoSetDarkMode when
                // changed.
                settings.Add(new SettingBooleanItemViewModel(PreferencesService.Instance.DarkModeEnabled, Resources.TxtDarkModeSwitchLabel,
                    DoSetDarkMode));
            }

            // The wall V2 row is hidden when the company parameters force V2.
            if (!EltariaApp.Instance.CurrentCompanyParameters.ForceWalAndPostV2)
            {
                settings.Add(new SettingBooleanItemViewModel(PreferencesService.Instance.WallV2Enabled, Resources.TxtIsMobileWallV2Enabled,
                    ManageWallV2));
            }

            // This row gets no callback here. Its changes reach DoToggleFingerprint through
            // ToggleFingerprintMessage.
            if (XService.Instance.BiometricsClient.CanAuthenticateWithFingerprint())
            {
                settings.Add(new SettingFingerprintItemViewModel());
            }

            // The read-state row is added on every device, starting from the stored preference.
            settings.Add(new SettingBooleanItemViewModel(
                PreferencesService.Instance.WallReadStateEnabled,
                Resources.TxtMobileReadPostWallEnabled,
                ManageReadWallPost
            ));
            
            if (settings.Count > 0) // Avoid displaying empty sections
            {
                var generalSection = new SettingGroupViewModel(Resources.TxtGeneralSettingsLabel, settings);
                SettingsGroups.Add(generalSection);
            }
        }

        // Advanced settings
        private void InitAdvancedSettings()
        {
            var settings = new List<SettingBaseItemViewModel>();

            // The screenshot row is offered on Android only and starts from the current session
            // flag.
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                settings.Add(new SettingBooleanItemViewModel(EltariaApp.Instance.IsScreenShotAvailableForCurrentSession,
                    Resources.TxtScreenshotSwitchLabel, DoManageScreenShot));
            }

            // The clear-cache row is always present and runs the same reset as the dark mode and
            // wall changes.
            settings.Add(new SettingCommandItemViewModel(Resources.TxtClearCacheButtonLabel, DoClearCache, true));

            if (EltariaApp.Instance.CurrentCompanyParameters.IsChatEnabled)
            {
                settings.Add(new SettingCommandItemViewModel(Resources.TxtClearSecretChatButtonLabel, DocClearEncryptedChat));
            }

            if (EltariaApp.Instance.CurrentCompanyParameters.IsMobileDiagnosticEnabled)
            {
                settings.Add(new SettingCommandItemViewModel(Resources.TxtDiagnosticButtonLabel, DoDiagnostic));
            }

            // Unlike the general group, this group is added without a count check. It always holds
            // at least the clear-cache row.
            var advancedSection = new SettingGroupViewModel(Resources.TxtAdvancedSettingsLabel, settings, false);
            SettingsGroups.Add(advancedSection);
        }
    }
}
