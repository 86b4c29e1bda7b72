/*
 * Holds the app's session state as one shared object: the current company with its parameters and
 * privacy settings, the user profile, the user's companies and channels, and display and feature
 * flags. Instance creates it lazily on first read. RestoreEltariaAppInstance swaps in another
 * object. CleanInstance clears user and company data on that shared object and marks the user as
 * logged off. The two privacy getters read whatever CompanyPrivacySettings list was last assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Menus;
using Eltaria.DataObject.Mobile;
using Eltaria.DataObject.PrivacySettings;
using Eltaria.DataObject.User.Profile;
using Eltaria.DataObject.WebAPI.ApiResponses.QuietHours;

using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;

using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Configuration.Versions;



namespace Eltaria.Mobile.Common
{
	public class EltariaApp
	{
		private static EltariaApp _instance;

		private static readonly object Instancelock = new object();

		/// <summary>
		/// Starts with empty company parameters and an empty profile, so reads right after creation
		/// do not meet null; CleanInstance later sets both to null.
		/// </summary>
		public EltariaApp()
		{
			this.CurrentCompanyParameters = new CompanyParameters();
			this.CurrentUserProfile = new UserProfileSdo();
		}

		public static EltariaApp Instance
		{
			get
			{
				// Double-checked creation: the outer test skips the lock once the instance exists,
				// and the inner test stops two threads that both saw null from each building one.
				if (_instance == null)
				{
					lock (Instancelock)
					{
						if (_instance == null)
						{
							_instance = new EltariaApp();
						}
					}
				}

				return _instance;
			}
		}

		/// <summary>
		/// Replaces the shared object without taking the lock; passing null makes the next Instance
		/// read build a fresh one.
		/// </summary>
		public static void RestoreEltariaAppInstance(EltariaApp instance)
		{
			_instance = instance;
		}

		public Company CurrentCompany { get; set; }


		public IEnumerable<PrivacySettingValueSdo> CompanyPrivacySettings { get; set; }


		public CompanyParameters CurrentCompanyParameters { get; set; }

		public UserProfileSdo CurrentUserProfile { get; set; }

		public DateTime LastUpdatedRank { get; set; }

		public UserSocialConnectionsStatusSdo UserSocialConnectionsStatus { get; set; }

		public UserProfileMailPreferencesSdo UserProfileMailPreferences { get; set; }

		public IList<string> UserProfilePictures { get; set; }

		public Guid? ChannelNavigationTracker { get; set; }

		public IList<Company> UserCompanies { get; set; }

		public AppVersion CurrentVersion { get; set; }

		public DeviceDetails CurrentDevice { get; set; }

		public IList<ChannelSdo> UserChannels { get; set; }

		public bool ShowLeaderboard { get; set; }

		public bool ShowUserSummary { get; set; }

		public bool ShowRank { get; set; }

		public bool ShowPoints { get; set; }

		public bool UserHasLoggedOff { get; set; }

		public Guid? GroupId { get; set; }

		public bool IsScreenShotAvailableForCurrentSession { get; set; }

		public List<string> NotificationHubTags { get; set; }

		public bool IsActivatedByShare { get; set; }

		public bool UserIsJustRegistered { get; set; }

		public bool CompanyHasJustChanged { get; set; }

		public bool IsInDarkMode { get; set; }

		public GetUserQuietHoursConfigurationResponse UserQuietHoursConfiguration { get; set; }

		public List<MobileMenuEntrySdo> MenuEntries { get; set; }

		public bool IsWallV2Enabled { get; set; }

		public bool IsBiometricsEnabled { get; set; }

		public DateTime LastAuthenticateWithFingerprintDisplayDateTime { get; set; }

		public bool IsKudosSingleRecipientMode { get; set; }

		public string CurrentCompanySupportMail { get; set; }

		public bool ForceEdgeBrowser { get; set; }

		/// <summary>
		/// True when the app runs as the store company (cop); nothing sets it, so it never does.
		/// </summary>
		public bool IsStoreCop { get; set; }

		/// <summary>
		/// Works on the static instance, not on this object, and needs that instance to exist.
		/// Privacy settings, menu, configuration and the display flags keep their values, and the
		/// tracker becomes Guid.Empty rather than null.
		/// </summary>
		public void CleanInstance()
		{
			_instance.CurrentCompany = null;
			_instance.CurrentCompanyParameters = null;
			_instance.CurrentUserProfile = null;
			_instance.UserSocialConnectionsStatus = null;
			_instance.UserProfileMailPreferences = null;
			_instance.UserProfilePictures = null;
			_instance.ChannelNavigationTracker = Guid.Empty;
			_instance.UserCompanies = null;
			_instance.UserChannels = null;
			_instance.UserHasLoggedOff = true;
		}

		public MobileAppConfigSdo Configuration { get; set; }

		public bool GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo settingName)
		{
			// Takes the first setting with that name. A missing setting reads as false, and so
			// does one of another value type, because the as cast turns it to null.
			PrivacySettingBoolValueSdo setting = CompanyPrivacySettings.Safe().FirstOrDefault(p => p.Name == settingName) as PrivacySettingBoolValueSdo;
			return setting?.Value ?? false;
		}

		public int? GetCompanyPrivacyIntSetting(PrivacySettingNameSdo settingName)
		{
			// Null both when the setting is absent and when it is not a nullable int setting.
			PrivacySettingNullableIntValueSdo setting = CompanyPrivacySettings.Safe().FirstOrDefault(p => p.Name == settingName) as PrivacySettingNullableIntValueSdo;
			return setting?.Value;
		}
	}
}
