/*
 * Decides whether the app may go on by running a device integrity check and then a harmful-apps
 * check through an ISecurityClient, and mapping each outcome onto the Silent, Warning or Lock
 * modes of CurrentIntegrityPolicy. SecurityService is a lazily created singleton, and
 * CanContinueOnCheckIntegrityAsync is the entry point: it may return a safe result without
 * checking, based on the connected company and a continue flag. The private checks write the
 * DeviceIs* properties and that flag, so they share state with the entry point. Client failures
 * and exceptions are logged and reported as a safe device. ManageSecurityDialog then shows an
 * alert for Warning or Lock results, and a cached marker lets Warning alerts be skipped for a
 * connected user.
 */
using Eltaria.DataObject.Mobile;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.Security;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.ViewModels.AppIntegrity;

namespace Eltaria.Mobile.Core.Services.Security
{
    /// <summary>
    /// IntegrityPolicyMode and SecurityCheckResult are filled only when a Warning or Lock policy
    /// produced the result; every other result leaves them at their defaults.
    /// </summary>
    public class CheckIntegrityResult
    {
        public bool IsDeviceSafe { get; set; }
        public bool IsDeviceRooted { get; set; }
        /// <summary>
        /// Set only on the harmful-apps path; results from the integrity path leave it false.
        /// </summary>
        public bool IsDeviceIsClear { get; set; }
        public AppIntegrityPolicyMode IntegrityPolicyMode { get; set; }
        public SecurityCheckResult SecurityCheckResult { get; set; }
    }

    /// <summary>
    /// Error, ErrorCode and Exception come from the security client; an ErrorCode of
    /// CheckIntegrityFailed or CheckHarmfulFailed means the check itself could not run.
    /// </summary>
    public abstract class SecurityCheckResult
    {
        public string Error { get; set; }
        public SecurityErrorCode ErrorCode { get; set; }
        public Exception Exception { get; set; }
    }

    /// <summary>
    /// IsValid is examined first; IsRooted drives a policy only when IsValid is true, though it is
    /// still copied into DeviceIsRooted when the result is invalid.
    /// </summary>
    public class SecurityCheckAppIntegrity:SecurityCheckResult
    {
        public bool IsValid { get; set; }
        public bool IsRooted { get; set; }
    }

    public class SecurityCheckHarmfulAppsValidation : SecurityCheckResult
    {
        public bool IsClear { get; set; }
        /// <summary>
        /// When the device is not clear, each entry is added to the tracked event; a key equal to
        /// one already in that event makes Dictionary.Add throw, which lands in the catch block and
        /// yields a safe result.
        /// </summary>
        public Dictionary<string,string> HarmfulApps { get; set; }

    }

    public class SecurityService : ServiceBase
    {
        #region variables

        /// <summary>
        /// Guards the double-checked creation of _instance.
        /// </summary>
        private static readonly object Instancelock = new object();
        private ISecurityClient _securityClient;
        /// <summary>
        /// Company whose check last ran; reset to Guid.Empty after a Lock result or SignOut so the
        /// next call for that company checks again.
        /// </summary>
        private Guid _lastCheckedCompanyId = Guid.Empty;
        private static SecurityService _instance;
        /// <summary>
        /// While true, every call to the entry point returns a safe result without checking;
        /// Warning results can set it, Lock results, ResetSecurityCheck and SignOut clear it.
        /// </summary>
        private bool _isFirstTimeAccessCheckedAndCanContinue;
        /// <summary>
        /// Recomputed at each entry call; it also decides whether ShouldIgnoreSecurityPopup can
        /// return true.
        /// </summary>
        private bool _isUserIsConnected;
        /// <summary>
        /// Only the presence of this object in the cache matters; MyProperty is never read here.
        /// </summary>
        public class PopupCacheObject {
            public int MyProperty { get; set; }
        }
        #endregion

        #region public accessors
        /// <summary>
        /// Must be set before a check reaches a policy switch; if it is null the resulting
        /// exception is caught and the device is reported safe.
        /// </summary>
        public AppIntegrityPolicy CurrentIntegrityPolicy { get; set; }
        /// <summary>
        /// These flags are written by the checks; the entry point resets DeviceIsSafe,
        /// DeviceIsRooted and DeviceIsClear to false before each real check.
        /// </summary>
        public bool DeviceIsChecked { get; set; }
        public bool DeviceIsSafe { get; set; }
        public bool DeviceIsRooted { get; set; }
        public bool DeviceIsClear { get; set; }

        #endregion

        #region Singleton
        public SecurityService()
        {
            _securityClient = Resolve<ISecurityClient>();
        }

        public static SecurityService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new SecurityService();
                    }

                }
                return _instance;
            }
        }
        #endregion

       
       

        public Task<CheckIntegrityResult> RequestIntegrityCheck(bool forceRecheck = false)
        {
            // Runs the whole check on a thread-pool thread so the caller's thread is not held
            // during the client calls.
            return Task.Run(() => CanContinueOnCheckIntegrityAsync(forceRecheck));
        }

        public async Task<CheckIntegrityResult> CanContinueOnCheckIntegrityAsync(bool forceReCheck = false)
        {
            try
            {
                // A user counts as connected only when both a profile and a company are present.
                _isUserIsConnected = EltariaApp.Instance.CurrentUserProfile != null && EltariaApp.Instance.CurrentCompany != null;

                if (_isUserIsConnected)
                {
                    // Example: connected to company X, last checked company X and forceReCheck
                    // false gives a safe result with no check. forceReCheck does not bypass the
                    // continue flag.
                    if (_isFirstTimeAccessCheckedAndCanContinue || (!forceReCheck && 
                        EltariaApp.Instance.CurrentCompany.Id == _lastCheckedCompanyId))
                        return new CheckIntegrityResult()
                        {
                            IsDeviceSafe = true
                        };
                    // Recorded before the check runs, so a Warning result for this company is not
                    // repeated on later unforced calls; only a Lock result clears it.
                    _lastCheckedCompanyId = EltariaApp.Instance.CurrentCompany.Id;
                }
                else
                {
                    //check if app already checked when starting app
                    if (_isFirstTimeAccessCheckedAndCanContinue) 
                        return new CheckIntegrityResult() { IsDeviceSafe = true };
                }


                DeviceIsChecked = true;
                // Chained assignment sets all three flags to false, so a throwing check leaves
                // them false.
                DeviceIsSafe = DeviceIsRooted = DeviceIsClear = false;
                

                var result = await CheckIntegrityAsync();
                //check here that device is secured before going to the next check
                if (!result.IsDeviceSafe)
                {
                    // Lock clears the company so the next call checks again; Warning keeps it.
                    if (result.IntegrityPolicyMode == AppIntegrityPolicyMode.Lock)
                        _lastCheckedCompanyId = Guid.Empty;
                    AppLogger.Instance.TrackEvent("Device Integrity", new Dictionary<string, string>()
                        {
                            {"ErrorCode", result.SecurityCheckResult?.ErrorCode.ToString()},
                            {"ErrorMessage", result.SecurityCheckResult?.Error},
                            {"DeviceIsSafe", result.IsDeviceSafe.ToString()},
                            {"DeviceIsRooted", result.IsDeviceRooted.ToString()}
                        });
                    return result;
                }

                AppLogger.Instance.TrackEvent("Device Integrity", new Dictionary<string, string>()
                {
                    {"DeviceIsSafe", result.IsDeviceSafe.ToString()},
                    {"DeviceIsRooted", result.IsDeviceRooted.ToString()},
                });
                // Harmful apps are checked only when the integrity and root checks reported a safe
                // device.
                var harmfulResult = await CheckHarmfulAppsAsync();
                if (!harmfulResult.IsDeviceSafe && harmfulResult.IntegrityPolicyMode == AppIntegrityPolicyMode.Lock)
                    _lastCheckedCompanyId = Guid.Empty;
                return harmfulResult;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                // Any exception in this flow is logged and the device is reported safe, not
                // rooted.
                return new CheckIntegrityResult() { IsDeviceSafe = true, IsDeviceRooted = false };
            }
        }
        /// <summary>
        /// Clears only the continue flag; a connected user on the last checked company is still
        /// skipped unless forceReCheck is passed.
        /// </summary>
        public void ResetSecurityCheck()
        {
            _isFirstTimeAccessCheckedAndCanContinue = false;
        }

        /// <summary>
        /// Clears all three pieces of state, so the next call always runs a full check.
        /// </summary>
        public void SignOut()
        {

            _isFirstTimeAccessCheckedAndCanContinue = false;
            _isUserIsConnected = false;
            _lastCheckedCompanyId = Guid.Empty;
        }

        private async Task<CheckIntegrityResult> CheckIntegrityAsync()
        {
            try
            {
                var result =  await _securityClient.CheckIntegrityAsync();

                // A check that could not run is logged and reported safe.
                if (result.ErrorCode == SecurityErrorCode.CheckIntegrityFailed)
                {
                    AppLogger.Instance.TrackException(result.Exception);
                    return new CheckIntegrityResult() { IsDeviceSafe = true };
                }

                if (!result.IsValid)
                {
                    DeviceIsSafe = false;
                    DeviceIsRooted = result.IsRooted;

                    // Silent, and any mode other than Warning or Lock, falls through to a result
                    // with IsDeviceSafe false but no policy mode or SecurityCheckResult, which the
                    // entry point returns as unsafe.
                    switch (CurrentIntegrityPolicy.IntegrityPolicy)
                    {
                        //Policy is not managing integrity
                        case AppIntegrityPolicyMode.Silent: break;
                        case AppIntegrityPolicyMode.Warning:
                            {
                                // Before login a Warning sets the continue flag so later calls
                                // skip the check; while connected it stays false and the company
                                // id does the skipping instead.
                                _isFirstTimeAccessCheckedAndCanContinue = !_isUserIsConnected;
                                return new CheckIntegrityResult()
                                {
                                    IsDeviceSafe = false,
                                    IntegrityPolicyMode = CurrentIntegrityPolicy.IntegrityPolicy,
                                    SecurityCheckResult = result
                                };
                            }

                        //If policy is set to BLOCK, result should be provided to ManageSecurityDialog
                        case AppIntegrityPolicyMode.Lock:
                            {
                                // Lock clears the flag so every later call checks again.
                                _isFirstTimeAccessCheckedAndCanContinue = false;

                                return new CheckIntegrityResult()
                                {
                                    IsDeviceSafe = false,
                                    IntegrityPolicyMode = CurrentIntegrityPolicy.IntegrityPolicy,
                                    SecurityCheckResult = result
                                };
                            }
                    }

                    //Result code is invalid but ignored by policy, the rooted check is skipped
                    return new CheckIntegrityResult()
                    {
                        IsDeviceSafe = DeviceIsSafe,
                        IsDeviceRooted = DeviceIsRooted
                    };
                }

                //When Device is Rooted check policy for post processing
                if (result.IsRooted)
                {
                    DeviceIsSafe = false;
                    DeviceIsRooted = true;
                    // With Silent the device stays marked rooted but is reported safe; Warning and
                    // Lock return at once with the root policy as the mode.
                    switch (CurrentIntegrityPolicy.RootPolicy)
                    {
                        //Policy is not managing integrity
                        case AppIntegrityPolicyMode.Silent: DeviceIsSafe = true; break;
                        case AppIntegrityPolicyMode.Warning:
                            {
                                _isFirstTimeAccessCheckedAndCanContinue = !_isUserIsConnected;

                                return new CheckIntegrityResult()
                                {
                                    IsDeviceSafe = false,
                                    IsDeviceRooted = true,
                                    IntegrityPolicyMode = CurrentIntegrityPolicy.RootPolicy,
                                    SecurityCheckResult = result
                                };
                            }

                        //If policy is set to BLOCK, result should be provided to ManageSecurityDialog
                        case AppIntegrityPolicyMode.Lock:
                            {
                                _isFirstTimeAccessCheckedAndCanContinue = false;

                                return new CheckIntegrityResult()
                                {
                                    IsDeviceSafe = false,
                                    IsDeviceRooted = true,
                                    IntegrityPolicyMode = CurrentIntegrityPolicy.RootPolicy,
                                    SecurityCheckResult = result
                                };
                            }
                    }
                }
                else
                {
                    // Valid and not rooted: a fully safe device.
                    DeviceIsSafe = true;
                    DeviceIsRooted = false;
                }


                // Reached for a clean device or a rooted one under a Silent root policy; for
                // example, rooted with Silent gives IsDeviceSafe true and IsDeviceRooted true.
                return new CheckIntegrityResult()
                {
                    IsDeviceSafe = DeviceIsSafe,
                    IsDeviceRooted = DeviceIsRooted
                };


            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return new CheckIntegrityResult() { IsDeviceSafe = true, IsDeviceRooted=false };
            }
        }

        private async Task<CheckIntegrityResult> CheckHarmfulAppsAsync()
        {
            try
            {
                var result = await _securityClient.CheckHarmfulAppsAsync();

                // A harmful-apps check that could not run is reported both safe and clear.
                if (result.ErrorCode == SecurityErrorCode.CheckHarmfulFailed)
                {
                    AppLogger.Instance.TrackException(result.Exception);
                    return new CheckIntegrityResult() { IsDeviceSafe = true, IsDeviceIsClear = true };
                }

                // A clear device is logged and reported safe without consulting the harmful-apps
                // policy.
                if (result.IsClear)
                {
                        DeviceIsClear = true;
                        var trackedResults = new Dictionary<string, string>()
                        {
                            {"DeviceIsClear", DeviceIsClear.ToString()},
                        };

                    AppLogger.Instance.TrackEvent("Device Harmful Apps", trackedResults);
                    return new CheckIntegrityResult() { IsDeviceSafe = true, IsDeviceIsClear = DeviceIsClear };
                }

                // DeviceIsClear is still false here because the entry point reset it before the
                // checks.
                var trackedResultsNotClear = new Dictionary<string, string>()
                        {
                            {"DeviceIsClear", DeviceIsClear.ToString()},
                            { "ErrorCode", result.ErrorCode.ToString()},
                            { "ErrorMessage", result.Error }
                        };
                if (result.HarmfulApps != null)
                {
                    foreach (var harmfulApp in result.HarmfulApps)
                    {
                        trackedResultsNotClear.Add(harmfulApp.Key, harmfulApp.Value);
                    }
                }
                AppLogger.Instance.TrackEvent("Device Harmful Apps", trackedResultsNotClear);

                // Unlike the integrity Warning, a harmful-apps Warning sets the continue flag
                // whether or not a user is connected.
                switch (CurrentIntegrityPolicy.HarmfulAppsPolicy)
                {
                    case AppIntegrityPolicyMode.Warning:
                        {
                            _isFirstTimeAccessCheckedAndCanContinue = true;

                            return new CheckIntegrityResult()
                            {
                                IsDeviceIsClear = false,
                                IsDeviceSafe = false,
                                IntegrityPolicyMode = CurrentIntegrityPolicy.HarmfulAppsPolicy,
                                SecurityCheckResult = result
                            };
                        }

                    //If policy is set to BLOCK, result should be provided to ManageSecurityDialog
                    case AppIntegrityPolicyMode.Lock:
                        {
                            _isFirstTimeAccessCheckedAndCanContinue = false;

                            return new CheckIntegrityResult()
                            {
                                IsDeviceIsClear = false,
                                IsDeviceSafe = false,
                                IntegrityPolicyMode = CurrentIntegrityPolicy.HarmfulAppsPolicy,
                                SecurityCheckResult = result
                            };
                        }
                    // Silent and any unlisted mode treat the device as safe and clear despite the
                    // harmful apps found.
                    case AppIntegrityPolicyMode.Silent:
                    default:
                    {
                        return new CheckIntegrityResult()
                        {
                            IsDeviceIsClear = true,
                            IsDeviceSafe = true,
                        };
                    }
                }
                    

                
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                // The event records a fixed error code string and the exception message rather
                // than a client result.
                var trackedResultsHarmfulAppsCrashed = new Dictionary<string, string>()
                {
                    {"DeviceIsClear", "false"},
                    { "ErrorCode", "AndroidCheckHarmfulFailed"},
                    { "ErrorMessage", e.Message }
                };
                AppLogger.Instance.TrackEvent("Device Harmful Apps", trackedResultsHarmfulAppsCrashed);
                // As in the other catch blocks, the failure is reported as a safe, clear device.
                return new CheckIntegrityResult() { IsDeviceIsClear = true, IsDeviceSafe = true };
            }
        }

        /// <summary>
        /// Warning shows the alert unless the ignore marker is cached, in which case the resilience
        /// service is flushed instead; Lock always shows the alert; other modes do nothing.
        /// </summary>
        public async Task ManageSecurityDialog(AppIntegrityPolicyMode policyMode, SecurityCheckResult securityCheckResult)
        {
            var nav = new AppIntegrityAlertViewModel.Navigation
            {
                PolicyMode = policyMode,
                SecurityCheckResult = securityCheckResult
            };

            switch (policyMode)
            {
                case AppIntegrityPolicyMode.Warning:
                    var shouldIgnorePopup = await ShouldIgnoreSecurityPopup();

                        if (!shouldIgnorePopup)
                            await NavigationService.Instance.Navigate<AppIntegrityAlertViewModel, AppIntegrityAlertViewModel.Navigation>(nav);
                        else
                        {
                            ResilienceService.Instance.InitializeAndFlushResilienceService();
                        }
                        break;
                case AppIntegrityPolicyMode.Lock:
                    await NavigationService.Instance.Navigate<AppIntegrityAlertViewModel, AppIntegrityAlertViewModel.Navigation>(nav);
                    break;

                //In Ignore mode, we do not do anything.

            }
        }

		private string GetSecurityPopupCacheKey() 
        {
			// The key is built from fixed strings, so one marker is shared by every call.
			return CacheService.Instance.ComputeCacheKey("SecurityPopup", "GetValue");
		}

		public async Task<bool> ShouldIgnoreSecurityPopup() {
			// With no connected user the alert is never skipped; otherwise any cached
			// PopupCacheObject under the key skips it.
			if (!_isUserIsConnected) return false;
			var cachedObject = await CacheService.Instance.GetObjectAsync<PopupCacheObject>(GetSecurityPopupCacheKey(), "ShouldIgnoreSecurityPopup");
			return cachedObject != null;
		}

        public async Task SetIgnoreSecurityPopup()
        {
			// Stores the marker that makes ShouldIgnoreSecurityPopup return true for a connected
			// user, so later Warning alerts are skipped.
			await CacheService.Instance.StoreObjectAsync(new PopupCacheObject(), GetSecurityPopupCacheKey(), null, "SetIgnoreSecurityPopup", false);
		}

    }
}
