/*
 * Drives the startup screen. When the view runs InitCommand, it reads the app configuration, may
 * hand off to a new-app redirect, and restores the auth token. It then stops on a disabled app or
 * an absent or invalid token, or it loads the user context and goes on to the biometric check and
 * root screen, or to the access home screen. Any failure in that chain is logged, state is cleaned
 * up and the access home screen is shown. Until the view disappears, a logout broadcast also
 * cleans up and returns to the access home screen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Mobile;
using Eltaria.Mobile.Client;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Authentication;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Core.Services.Biometrics;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.MobileApp;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.SecureStorage;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Biometrics;
using Eltaria.Mobile.Core.ViewModels.Root;

namespace Eltaria.Mobile.Core.ViewModels.Preloading
{
	public class
		PreLoadingViewModel : BaseViewModel
	{
		#region Inner Types

		public class Navigation
		{
			#region Constructors and Destructors

			private Navigation()
			{
			}

			/// <summary>
			/// The invitation key is passed on only when the token check sends the user to the
			/// access home screen.
			/// </summary>
			public Navigation(Guid? invitationKey = null)
			{
				InvitationKey = invitationKey;
			}

			#endregion

			#region Public Properties

			public Guid? InvitationKey { get; set; }

			#endregion
		}

		#endregion

		#region Fields

		private MvxSubscriptionToken _logoutToken;
		private bool _isShowingFingerprintAuthentication;

		#endregion

		#region Constructors and Destructors

		public PreLoadingViewModel()
		{
			// This subscription is released in ViewDisappearing, so logout broadcasts are handled
			// only until the view first disappears.
			EltariaMvxMessenger.Instance.SubscribeOnMainThread<LogoutMessage>(ref _logoutToken, OnLogoutMessageReceived);
		}

		#endregion

		#region Public Properties

		public string AppVersionInfo => GlobalConfiguration.AppVersionInfo;

		public IMvxAsyncCommand<Navigation> InitCommand =>
			new MvxAsyncCommand<Navigation>(DoInitCommand);

		#endregion

		#region Overrides

		public override void ViewDisappearing()
		{
			base.ViewDisappearing();

			DoViewDisappearing();
		}

		#endregion

		#region Methods

		public override Task Initialize()
		{
			return InitializeLogic();
		}

		#endregion

		#region Private Methods

		private void DoViewDisappearing()
		{
			EltariaMvxMessenger.Instance.Unsubscribe<LogoutMessage>(ref _logoutToken);
		}

		private Task InitializeLogic()
		{
			// Nothing is loaded here; all startup work runs through InitCommand.
			return Task.CompletedTask;
		}

		/// <summary>
		/// Fired when the user is logged out from everywhere in the app (MessageHandler)
		/// </summary>
		/// <param name="message">Simple message to wire logout detection broadcast</param>
		private async void OnLogoutMessageReceived(LogoutMessage message)
		{
			// Cleanup is awaited first, so navigation starts only after it finishes.
			await CoreCleaner.Cleanup(true);

			await NavigationService.Instance.Navigate<AccessHomeViewModel>();
		}

		private async Task DoInitCommand(Navigation navigationParams)
		{
			// Clear store copes policies
			PreferencesService.Instance.ClearStoreCopsPolicies();

			// The configuration is fetched once and reused for both redirect checks and the active
			// flag. A null result skips the main chain without navigating anywhere.
			MobileAppConfigSdo appConfig = await MobileApplicationService.Instance.GetAppConfigAsync();

			// This redirect applies to iOS devices only, and it ends startup before anything
			// else runs.
			if (appConfig?.IosRedirectNewApp == true && EltariaApp.Instance.CurrentDevice?.IsIos == true)
			{
				await MobileApplicationService.Instance.ManageNewAppRedirection((string)appConfig.IosRedirectNewAppUrl);

				return;
			}

			try
			{
				// This runs before the token check, because HandleInvalidAccessToken reads the
				// token that this call restores.
				await HandleIOSApplicationConfiguration();

				// The chain runs only when a configuration exists and no redirect flag matches the
				// current device. For example, an Android device with AndroidRedirectNewApp set
				// skips it, and nothing navigates from here.
				if (appConfig != null &&
					(!(bool)appConfig.AndroidRedirectNewApp || !EltariaApp.Instance.CurrentDevice.IsDroid) &&
					(!(bool)appConfig.IosRedirectNewApp || !EltariaApp.Instance.CurrentDevice.IsIos))
				{
					bool appDisabled = await HandleDisabledApp((bool)appConfig.IsActive);
					if (appDisabled)
						return;

					bool invalidAccessToken = await HandleInvalidAccessToken(navigationParams);
					if (invalidAccessToken)
						return;

					// If we can load thr user info, we can directly go to swiping screen !!!
					bool cachedDataFound = await Task
						.Run(() => UserContextService.Instance.LoadUserContext(
							GetRequestReturnMode.CacheThenAPI,
							PreferencesService.Instance.LastCompanyId));

					if (cachedDataFound)
					{
						await CheckBiometric();
					}
					else
					{
						await NavigationService.Instance.Navigate<AccessHomeViewModel>();
					}
				}
			}
			catch (Exception ex)
			{
				AppLogger.Instance.TrackException(ex);

				await CoreCleaner.Cleanup(true);

				// The same redirect test as the main chain decides whether the login screen is
				// shown after cleanup.
				if (appConfig != null &&
					(!(bool)appConfig.AndroidRedirectNewApp || !EltariaApp.Instance.CurrentDevice.IsDroid) &&
					(!(bool)appConfig.IosRedirectNewApp || !EltariaApp.Instance.CurrentDevice.IsIos))
				{
					// Redirect to the login page
					await NavigationService.Instance.Navigate<AccessHomeViewModel>();
				}
			}
		}

		private async Task CheckBiometric()
		{
			try
			{
				// = Authenticate with fingerprints
				if (PreferencesService.Instance.IsFingerprintPermissionAlreadyAsked &&
				    PreferencesService.Instance.EnableBiometrics &&
				    !_isShowingFingerprintAuthentication &&
				    (DateTime.UtcNow >= EltariaApp.Instance.LastAuthenticateWithFingerprintDisplayDateTime.AddMinutes(5)))
				{
					_isShowingFingerprintAuthentication = true;

					FingerprintAuthenticationResult
						fingerprintAuthenticationResult =
							await BiometricsService.Instance.AuthenticateWithFingerprint(null, typeof(PreLoadingViewModel));

					_isShowingFingerprintAuthentication = false;
					// The timestamp is set whether or not authentication succeeded, which starts
					// the next five-minute window.
					EltariaApp.Instance.LastAuthenticateWithFingerprintDisplayDateTime = DateTime.UtcNow;

					// On failure the user stays on this screen. Only a success or a skipped prompt
					// reaches the root screen.
					if (!fingerprintAuthenticationResult.Success)
					{
						// Failed continue to do nothing
						return;
					}
				}

				await NavigationService.Instance.Navigate<RootViewModel>();
			}
			catch (Exception e)
			{
				// Errors from the prompt or the navigation go to the base handler, not to the
				// catch in DoInitCommand.
				ManageViewModelException(e);
			}
		}

		private async Task HandleIOSApplicationConfiguration()
		{
			if (EltariaApp.Instance.CurrentDevice != null)
			{
				// An in-memory token is kept if one exists; otherwise the token is read from
				// secure storage on a background thread. Either way the result is written back for
				// the token check.
				Task<MobileToken> token = Task.FromResult(EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken);
				if (null == EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken)
					token = Task.Run(() => SecureStorageService.Instance.GetEltariaAuthToken());

				// ConfigureAwait(false) lets the write-back run off the original context.
				MobileToken result = await token.ConfigureAwait(false);
				EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken = result;
			}
		}

		private async Task<bool> HandleDisabledApp(
			bool isActive)
		{
			// Returns true after showing an indefinite warning toast, logging the app ID and
			// cleaning up, so the caller stops startup on this screen.
			if (!isActive)
			{
				// Cancelling opening app because it is disabled
				ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning,
					CoreErrorCode.CoreAppInactive,
					MvxMsgToast.ToastLength.Indefinite);

				AppLogger.Instance.TrackEvent("APP IS INACTIVE", new Dictionary<string, string>()
				{
					{ "ID", ApiKeys.MobileAppId }
				});

				await CoreCleaner.Cleanup(true);

				return true;
			}

			return false;
		}

		private async Task<bool> HandleInvalidAccessToken(
			Navigation navigationParams)
		{
			// A missing token and a token whose IsValid is false both lead to cleanup, a logged
			// event and the access home screen with the invitation key. Returning true tells the
			// caller to stop. A null navigationParams passes a null key.
			if (null == EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken)
			{
				await CoreCleaner.Cleanup(true);

				AppLogger.Instance.TrackEvent("No Token Found", new Dictionary<string, string>
				{
					{ "LastCompanyId", PreferencesService.Instance.LastCompanyId.ToString() },
					{ "LastPermalink", PreferencesService.Instance.LastPermalink },
					{ "LastUserId", PreferencesService.Instance.LastUserId.ToString() },
				});

				// Redirect to the login page
				await NavigationService.Instance.Navigate<AccessHomeViewModel, AccessHomeViewModel.Navigation>(new AccessHomeViewModel.Navigation(navigationParams?.InvitationKey));

				return true;
			}
			else
			{
				if (!EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.IsValid)
				{
					AppLogger.Instance.TrackEvent("Expired Token", new Dictionary<string, string>
					{
						{ "Expiration", EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.Expires.ToString("s") },
						{ "LastCompanyId", PreferencesService.Instance.LastCompanyId.ToString() },
						{ "LastPermalink", PreferencesService.Instance.LastPermalink },
						{ "LastUserId", PreferencesService.Instance.LastUserId.ToString() },
						{ "AuthenticationId", EltariaApiSecurity.Instance.CurrentApiPayload.AuthToken.AuthenticationId.ToString() },
					});

					await CoreCleaner.Cleanup(true);

					// Redirect to the login page
					await NavigationService.Instance.Navigate<AccessHomeViewModel, AccessHomeViewModel.Navigation>(new AccessHomeViewModel.Navigation(navigationParams?.InvitationKey));

					return true;
				}
			}

			// A present, valid token returns false, so startup continues.
			return false;
		}

		#endregion
	}
}
