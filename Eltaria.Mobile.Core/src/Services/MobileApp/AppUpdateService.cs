/*
 * Detects the first launch after a version change by comparing the version stored in preferences
 * with the running app's version. It also asks the server about updates and turns any failure into
 * a logged, empty response.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MobileApp;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Preferences;

namespace Eltaria.Mobile.Core.Services.MobileApp;

public class AppUpdateService : ServiceBase
{
	#region Singelton

	private static readonly object Instancelock = new object();

	private static AppUpdateService _instance;

	/// <summary>
	/// Double-checked locking: the outer null test skips the lock once the instance exists, and the
	/// inner test keeps two threads that both saw null from each creating an instance.
	/// </summary>
	public static AppUpdateService Instance
	{
		get
		{
			if (_instance == null)
			{
				lock (Instancelock)
				{
					if (_instance == null)
					{
						_instance = new AppUpdateService();
					}
				}
			}

			return _instance;
		}
	}

	#endregion

	/// <summary>
	/// Returns true once per version change: that call stores the new version, so later calls see
	/// equal versions and return false.
	/// </summary>
	public bool IsAppIsJustUpdated()
	{
		try
		{
			if (PreferencesService.Instance.InstalledVersion.CompareTo(EltariaApp.Instance.CurrentVersion.Version) == 0)
			{
				return false;
			}

			PreferencesService.Instance.InstalledVersion = EltariaApp.Instance.CurrentVersion.Version;
			PreferencesService.Instance.InstalledVersionId = EltariaApp.Instance.CurrentVersion.VersionId;
			PreferencesService.Instance.JustUpdated = true;

			return true;
		}
		catch
		{
			PreferencesService.Instance.InstalledVersion = EltariaApp.Instance.CurrentVersion.Version;
			PreferencesService.Instance.InstalledVersionId = EltariaApp.Instance.CurrentVersion.VersionId;
			PreferencesService.Instance.JustUpdated = false;

			return false;
		}
	}

	public async Task<MobileAppUpdateVersionResponse> ProcessApplicationUpdateAsync(CancellationToken ct)
	{
		try
		{
			return await MobileApplicationService.Instance.CheckCurrentVersionAsync(false, ct);
		}
		catch (Exception ex)
		{
			AppLogger.Instance.TrackException(ex, null);
			return new MobileAppUpdateVersionResponse();
		}
	}
}
