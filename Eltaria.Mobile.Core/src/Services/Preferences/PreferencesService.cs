/*
 * Reads and writes the app's persisted settings through MAUI Preferences, each property mapped to
 * a fixed key and returning a default when the key is absent. Policy acceptance is stored per
 * company and per policy type under a composed key, so a policy accepted in one company does not
 * count for another. Guids, versions and the push tag list are kept as strings and converted on
 * every read, while flags and cache dates use the typed Preferences overloads. The single instance
 * is created lazily behind a lock.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Legal;
using Eltaria.Mobile.Common;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Constants;

namespace Eltaria.Mobile.Core.Services.Preferences;

public class PreferencesService
{
	private static readonly object Instancelock = new object();
	private static PreferencesService _instance;
	public static PreferencesService Instance
	{
		get
		{
			if (_instance == null)
			{
				lock (Instancelock)
				{
					if (_instance == null)
					{
						_instance = new PreferencesService();
					}
				}
			}

			return _instance;
		}
	}

	/// <summary>
	/// Resets only the three image cache timestamps to DateTime.MinValue, the same value their
	/// getters return when nothing is stored; all other settings are left as they are.
	/// </summary>
	public void ClearAll()
	{
		UserProfileImageCachedUtcDate = MyProfileImageCachedUtcDate = ChatRoomImageCachedUtcDate = DateTime.MinValue;
	}

	public void ClearStoreCopsPolicies()
	{
		// Does nothing unless the app runs as the store company; then it clears that company's
		// policy flags.
		if (!EltariaApp.Instance.IsStoreCop)
			return;

		ClearCgu(GlobalConstants.StoreCopId);
	}

	/// <summary>
	/// Writes false for the three policy types using the same key pattern as
	/// SetPolicyAcceptedForCop, so IsPolicyAcceptedForCop reports them as not accepted afterwards.
	/// </summary>
	public void ClearCgu(Guid copID)
	{
		SetBool($"CompanyPolicyAccepted{copID}{CguTypeSdo.PrivacyPolicy}", false);
		SetBool($"CompanyPolicyAccepted{copID}{CguTypeSdo.UsagePolicy}", false);
		SetBool($"CompanyPolicyAccepted{copID}{CguTypeSdo.NotificationTerms}", false);
	}

	/// <summary>
	/// The key is the prefix, the company Guid and the enum name joined with no separator.
	/// </summary>
	public void SetPolicyAcceptedForCop(Guid copId, CguTypeSdo type, bool state) =>
		SetBool($"CompanyPolicyAccepted{copId.ToString()}{type.ToString()}", state);

	/// <summary>
	/// A company and policy pair that was never stored reads as not accepted.
	/// </summary>
	public bool IsPolicyAcceptedForCop(Guid copId, CguTypeSdo type)
		=> GetBool($"CompanyPolicyAccepted{copId.ToString()}{type.ToString()}", false);

	public string DeviceId
	{
		get => GetString("deviceid_setting", string.Empty);
		set => SetString("deviceid_setting", value);
	}

	public Guid LastCompanyId
	{
		// When the key is absent, the default Guid.Empty text parses back to Guid.Empty.
		get => new Guid(GetString(nameof(LastCompanyId), Guid.Empty.ToString()));
		set => SetString(nameof(LastCompanyId), value.ToString());
	}

	public Guid LastUserId
	{
		get { return new Guid(GetString("LastUserId", Guid.Empty.ToString())); }
		set { SetString("LastUserId", value.ToString()); }
	}

	public string LastPermalink
	{
		get => GetString("LastPermalink", string.Empty);
		set => SetString("LastPermalink", value);
	}

	public bool LoggedInByForm
	{
		get => GetBool("LoggedInByForm", false);
		set => SetBool("LoggedInByForm", value);
	}

	public string CustomTheme
	{
		get => GetString("EltariaCustomTheme", string.Empty);
		set => SetString("EltariaCustomTheme", value);
	}

	public string NotifsHubConnectionString
	{
		get => GetString(nameof(NotifsHubConnectionString), string.Empty);
		set => SetString(nameof(NotifsHubConnectionString), value);
	}

	public string NotifsHubName
	{
		get => GetString(nameof(NotifsHubName), string.Empty);
		set => SetString(nameof(NotifsHubName), value);
	}

	/// <summary>
	/// The list is stored as a JSON array string; an empty or unparsable stored value reads back as
	/// an empty list, never null.
	/// </summary>
	public List<String> PushTags
	{
		get
		{
			try
			{
				return JsonConvert.DeserializeObject<List<string>>(GetString("pushtagslist_setting", string.Empty)) ?? new List<string>();
			}
			catch (Exception)
			{
				return new List<string>();
			}
		}

		// A null list and a failed serialization are both stored as an empty string, which the
		// getter turns back into an empty list.
		set
		{
			try
			{
				if (value != null)
				{
					var stringValue = JsonConvert.SerializeObject(value);
					SetString("pushtagslist_setting", stringValue);
				}
				else
				{
					SetString("pushtagslist_setting", string.Empty);
				}
			}
			catch (Exception)
			{
				SetString("pushtagslist_setting", string.Empty);
			}
		}
	}

	public DateTime MyProfileImageCachedUtcDate
	{
		get => GetDate("MyProfileImageCacheDate", DateTime.MinValue);
		set => SetDate("MyProfileImageCacheDate", value);
	}

	public DateTime UserProfileImageCachedUtcDate
	{
		get => GetDate("UserProfileImageCacheDate", DateTime.MinValue);
		set => SetDate("UserProfileImageCacheDate", value);
	}

	public DateTime ChatRoomImageCachedUtcDate
	{
		get => GetDate("ChatRoomImageCacheDate", DateTime.MinValue);
		set => SetDate("ChatRoomImageCacheDate", value);
	}


	/// <summary>
	/// Defaults to true when never set, as do VibrationEnabled and ShowInstagramHelpPopup.
	/// </summary>
	public bool NotificationEnabled
	{
		get => GetBool("SettingsKeyNotificationEnabled_setting", true);
		set => SetBool("SettingsKeyNotificationEnabled_setting", value);
	}

	public bool VibrationEnabled
	{
		get => GetBool("SettingsKeyVibrateEnabled_setting", true);
		set => SetBool("SettingsKeyVibrateEnabled_setting", value);
	}

	public bool EnableBiometrics
	{
		get => GetBool("SettingsKeyBiometricsEnabled_setting", false);
		set => SetBool("SettingsKeyBiometricsEnabled_setting", value);
	}

	public bool DarkModeEnabled
	{
		get => GetBool("SettingsKeyDarModeEnabled_setting", false);
		set => SetBool("SettingsKeyDarModeEnabled_setting", value);
	}
	
	public bool WallV2Enabled
	{
		get => GetBool("SettingsKeyWallV2Enabled_setting", false);
		set => SetBool("SettingsKeyWallV2Enabled_setting", value);
	}

	public bool ShowInstagramHelpPopup
	{
		get => GetBool("ShowInstagramHelpPopup_setting", true);
		set => SetBool("ShowInstagramHelpPopup_setting", value);
	}

	public bool IsFingerprintPermissionAlreadyAsked
	{
		get => GetBool("EltariaFingerprintPermissionValue", false);
		set => SetBool("EltariaFingerprintPermissionValue", value);
	}

	public bool WallReadStateEnabled
	{
		get => GetBool("SettingsKeyWallReadStateEnabled", false);
		set => SetBool("SettingsKeyWallReadStateEnabled", value);
	}

	public Version InstalledVersion
	{
		get
		{
			string cachedVersion = GetString("installedversion_setting", new Version(0, 0, 0, 0).ToString());
			return new Version(cachedVersion);
		}

		set => SetString("installedversion_setting", value.ToString());
	}

	public Guid InstalledVersionId
	{
		get
		{
			string cachedVersion = GetString("installedversionid_setting", Guid.Empty.ToString());
			return new Guid(cachedVersion);
		}

		set => SetString("installedversionid_setting", value.ToString());
	}

	public bool JustUpdated
	{
		get => GetBool("justupdated_setting", false);
		set => SetBool("justupdated_setting", value);
	}

	private string GetString(string key, string defaultValue)
	{
		return Microsoft.Maui.Storage.Preferences.Get(key, defaultValue);
	}

	private void SetString(string key, string value)
	{
		Microsoft.Maui.Storage.Preferences.Set(key, value);
	}

	/// <summary>
	/// The optional sharedKey goes through as the Preferences store name; every caller in this
	/// class leaves it null, so all of these settings use the default store.
	/// </summary>
	private bool GetBool(string key, bool defaultValue, string sharedKey = null)
	{
		return Microsoft.Maui.Storage.Preferences.Get(key, defaultValue, sharedKey);
	}

	private void SetBool(string key, bool value, string sharedKey = null)
	{
		Microsoft.Maui.Storage.Preferences.Set(key, value, sharedKey);
	}

	private DateTime GetDate(string key, DateTime defaultValue, string sharedKey = null)
	{
		return Microsoft.Maui.Storage.Preferences.Get(key, defaultValue, sharedKey);
	}

	private void SetDate(string key, DateTime value, string sharedKey = null)
	{
		Microsoft.Maui.Storage.Preferences.Set(key, value, sharedKey);
	}
}
