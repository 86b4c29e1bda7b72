/*
 * Contract for fingerprint sign-in. It stores, reads, generates and clears a StoredBiometricsInfos
 * record and reports whether fingerprint authentication is possible. It also shows the permission,
 * authentication, validation and fingerprint-changed logout views, each given a context object and
 * the type of the calling view model.
 */
using Eltaria.Mobile.Core.Cache;
using Eltaria.Mobile.Core.Services.SecureStorage;
using Polly;
using Eltaria.Mobile.Core.Application;
using Eltaria.Mobile.Core.Constants;
using Eltaria.Mobile.Core.CrossPlugins.SecureStorage;
using Newtonsoft.Json;
using Eltaria.Mobile.Core.Exceptions;
using Eltaria.Mobile.Core.ViewModels.Biometrics;
using Eltaria.Mobile.Utils.Constants;
using Eltaria.Mobile.Utils.Extensions;
using System;
using Eltaria.Mobile.Logger;
using Eltaria.Mobile.Core.ViewModels.User.Connection;
using Eltaria.Mobile.Core.ViewModels.User.Base;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.CrossPlugins.Biometrics
{
    public interface IBiometricsClient
    {
        System.Threading.Tasks.Task SaveBiometricId(StoredBiometricsInfos infos);

        /// <summary>
        /// authenticatedByFingerprint defaults to true when a caller omits it.
        /// </summary>
        System.Threading.Tasks.Task<StoredBiometricsInfos> GetSavedBiometricId(bool authenticatedByFingerprint = true);

        void ClearBiometrics();

        bool CanAuthenticateWithFingerprint();

        /// <summary>
        /// context is passed as a plain object, so its meaning is left to the implementation.
        /// </summary>
        System.Threading.Tasks.Task<bool> ShowAskPermissionView(object context, Type viewModelFromType);

        System.Threading.Tasks.Task<FingerprintAuthenticationResult> ShowAuthenticateFingerprintView(object context, Type viewModelFromType);

        System.Threading.Tasks.Task<FingerprintAuthenticationResult> ShowValidateFingerprintView(object context, Type viewModelFromType);

        System.Threading.Tasks.Task<StoredBiometricsInfos> GenerateBiometricToken();

        System.Threading.Tasks.Task<bool> ShowFingerprintModifiedLogoutView(object context, Type viewModelFromType);
    }
}
