/*
 * Holds the process-wide session payload: device OS, app version, company id and auth token.
 * Request code reads it when building headers. The singleton is created lazily and can be swapped
 * with RestoreEltariaApiSecurityInstance. Initialize sets the device and version, while
 * UpdateContext and ClearContext change the company and token as the session changes.
 */
using Eltaria.DataObject.ApiClients;
using Eltaria.Mobile.Common.Models.Authentication;
using System;

namespace Eltaria.Mobile.Client;

public class EltariaApiSecurity
{
    #region Singleton

    private static readonly object Instancelock = new();
    private static EltariaApiSecurity _instance;

    /// <summary>
    /// A payload is always allocated so CurrentApiPayload starts non-null for every new instance.
    /// </summary>
    public EltariaApiSecurity()
    {
        CurrentApiPayload = new EltariaApiPayload();
    }

    /// <summary>
    /// Double-checked locking creates at most one instance even under concurrent first access.
    /// </summary>
    public static EltariaApiSecurity Instance
    {
        get
        {
            if (_instance != null)
            {
                return _instance;
            }

            lock (Instancelock)
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new EltariaApiSecurity();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Replaces the singleton outside the lock. Passing null makes the next Instance access build a
    /// fresh, empty instance.
    /// </summary>
    public static void RestoreEltariaApiSecurityInstance(EltariaApiSecurity instance)
    {
        _instance = instance;
    }

    #endregion

    /// <summary>
    /// A public field shared by reference, so changes are seen at once by AddHeaders,
    /// GetDefaultHeaders and SignalLoading.
    /// </summary>
    public EltariaApiPayload CurrentApiPayload;

    /// <summary>
    /// Sets the api configuration with session data.
    /// </summary>
    public void Initialize(Guid appVersion, DeviceName osName)
    {
        // Device and version feed the X-Eltaria-Device and X-Eltaria-VersionId headers of clients
        // created after this call.
        CurrentApiPayload.CurrentVersion = appVersion;
        CurrentApiPayload.DeviceOsName = osName;
    }

    /// <summary>
    /// Updates Authtoken and CompanyId
    /// </summary>
    public void UpdateContext(Guid companyId, MobileToken authToken)
    {
        CurrentApiPayload.CompanyId = companyId;
        CurrentApiPayload.AuthToken = authToken;
    }

    /// <summary>
    /// Set the CompanyId for the current communication security payload.
    /// </summary>
    /// <param name="companyId"></param>
    public void UpdateContext(Guid companyId)
    {
        CurrentApiPayload.CompanyId = companyId;
    }

    /// <summary>
    /// Device and version are left as they were. Without a token, AuthenticationBearer becomes null
    /// and IsUserConnected reports false.
    /// </summary>
    public void ClearContext()
    {
        CurrentApiPayload.CompanyId = Guid.Empty;
        CurrentApiPayload.AuthToken = null;
    }

    public class EltariaApiPayload
    {
        /// <summary>
        /// Null whenever no token is set, which suppresses the Authorization header.
        /// </summary>
        public string AuthenticationBearer => AuthToken?.AccessToken;
        public DeviceName DeviceOsName { get; set; }
        public bool IsDroid => DeviceOsName == DeviceName.Droid;
        public bool IsIos => DeviceOsName == DeviceName.Touch;
        public Guid CurrentVersion { get; set; }
        public MobileToken AuthToken { get; set; }

        public Guid CompanyId { get; set; } = Guid.Empty;
    }
}
