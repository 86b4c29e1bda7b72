/*
 * Runs the fingerprint flows: asking the user to enable biometrics, validating a fingerprint to
 * store a biometric token, and authenticating with a stored fingerprint. Every device interaction
 * goes through XService.Instance.BiometricsClient. The outcome is persisted in PreferencesService
 * flags (EnableBiometrics, IsFingerprintPermissionAlreadyAsked), which later calls read.
 * AskForFingerprintPermission calls the validation path once the user agrees.
 * AuthenticateWithFingerprint dispatches failure codes to the handlers registered in the
 * constructor, which show toasts, navigate or clear stored biometrics.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Eltaria.Mobile.Core.Models.Access.Authentication;
using Eltaria.DataObject.Response;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Biometrics;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Services.Logger;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.ClientServices.Authentication;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Biometrics;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using BiometricsResources = Eltaria.Mobile.EmbeddedResources.Biometrics;

namespace Eltaria.Mobile.Core.Services.Biometrics
{
    public class BiometricsService : ServiceBase
    {
        /// <summary>
        /// Guards the lazy creation of the shared instance.
        /// </summary>
        private static readonly object Instancelock = new object();


        /// <summary>
        /// Side effects to run after an authentication attempt, keyed by result code; codes with no
        /// entry get no side effect, but the result is still returned to the caller.
        /// </summary>
        private IDictionary<FingerprintAuthenticationResult.ErrorCode, Func<object, Type, Task>>
            _fingerprintAuthenticationResultHandlers;

        private static BiometricsService _instance;

        public static BiometricsService Instance
        {
            get
            {
                // The outer null check avoids taking the lock once the instance exists.
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        // Re-checked inside the lock so two threads that both passed the outer
                        // check create only one instance.
                        _instance ??= new BiometricsService();
                    }
                }

                return _instance;
            }
        }
        
        public BiometricsService()
        {
            // Must run before any call to AuthenticateWithFingerprintImpl, which reads the
            // dictionary without a null check.
            InitializeFingerprintAuthenticationHandlers();
        }    
        
        private void InitializeFingerprintAuthenticationHandlers()
        {
            _fingerprintAuthenticationResultHandlers =
                new Dictionary<FingerprintAuthenticationResult.ErrorCode, Func<object, Type, Task>>
                {
                    {FingerprintAuthenticationResult.ErrorCode.Cancelled, HandleCancelled},
                    {FingerprintAuthenticationResult.ErrorCode.Lockout, HandleLockout},
                    {FingerprintAuthenticationResult.ErrorCode.FingerprintsModified, HandleFingerprintModified}
                };
        }

        /// <summary>
        /// Returns Refused at once if the device cannot do fingerprint authentication, without
        /// marking the permission as asked. Otherwise it shows the permission view and, if the user
        /// agrees, validates a fingerprint. EnableBiometrics ends up true only when validation
        /// returns Granted.
        /// </summary>
        public async Task<FingerprintPermissionResult> AskForFingerprintPermission(object context, Type viewModelFromType)
        {
            if (!XService.Instance.BiometricsClient.CanAuthenticateWithFingerprint())
            {
                return FingerprintPermissionResult.Refused;
            }

            var permissionGrantedByTheUser =
                await XService.Instance.BiometricsClient.ShowAskPermissionView(context, viewModelFromType);

            // Set whether the user agreed or declined, so a decline also counts as having asked.
            PreferencesService.Instance.IsFingerprintPermissionAlreadyAsked = true;

            if (permissionGrantedByTheUser)
            {
                var permissionResult = await ValidateFingerprintPermissionImpl(context, viewModelFromType);
                if (permissionResult != FingerprintPermissionResult.Granted)
                {
                    PreferencesService.Instance.EnableBiometrics = false;
                    return permissionResult;
                }

                PreferencesService.Instance.EnableBiometrics = true;
                return permissionResult;
            }

            PreferencesService.Instance.EnableBiometrics = false;
            return FingerprintPermissionResult.Refused;
        }

        public Task<FingerprintPermissionResult> ValidateFingerprintPermission(object context, Type viewModelFromType)
        {
            return ValidateFingerprintPermissionImpl(context, viewModelFromType);
        }

        /// <summary>
        /// On a successful scan it obtains a token and saves it through the client, returning
        /// Granted only if a token was produced. Each failure path sets EnableBiometrics to false
        /// and returns Refused. FingerprintsModified, Lockout and LockoutPermanent also clear
        /// stored biometrics, and the two lockout codes show a toast first.
        /// </summary>
        private async Task<FingerprintPermissionResult> ValidateFingerprintPermissionImpl(object context,
            Type viewModelFromType)
        {
            var fingerPrintAuthenticationResult =
                await XService.Instance.BiometricsClient.ShowValidateFingerprintView(context, viewModelFromType);

            if (fingerPrintAuthenticationResult.Success)
            {   
                StoredBiometricsInfos biometricToken;
                
                // The token source depends on LoggedInByForm: a user who logged in through the
                // form gets a server token, otherwise the client generates one.
                if (await AllowFingerprintAuthentication())
                {
                    biometricToken = await GenerateWebApiBiometricToken();
                }
                else
                {
                    biometricToken = await GenerateClientBiometricToken();
                }

                // A null token means generation failed, so nothing is saved.
                if (biometricToken != null)
                {
                    await XService.Instance.BiometricsClient.SaveBiometricId(biometricToken);
                    return FingerprintPermissionResult.Granted;
                }

                PreferencesService.Instance.EnableBiometrics = false;
                return FingerprintPermissionResult.Refused;
            }

            if (fingerPrintAuthenticationResult.Code == FingerprintAuthenticationResult.ErrorCode.FingerprintsModified)
            {
                XService.Instance.BiometricsClient.ClearBiometrics();
                PreferencesService.Instance.EnableBiometrics = false;
                return FingerprintPermissionResult.Refused;
            }

            if (fingerPrintAuthenticationResult.Code == FingerprintAuthenticationResult.ErrorCode.Lockout)
            {
                ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error,
                    BiometricsResources.TxtFingerprintLockedLabel, MvxMsgToast.ToastLength.Long);
                XService.Instance.BiometricsClient.ClearBiometrics();
                PreferencesService.Instance.EnableBiometrics = false;
                return FingerprintPermissionResult.Refused;
            }

            if (fingerPrintAuthenticationResult.Code == FingerprintAuthenticationResult.ErrorCode.LockoutPermanent)
            {
                // On iOS the biometric wording is used; other platforms get the fingerprint
                // wording.
                string toastMessage = EltariaApp.Instance.CurrentDevice.IsIos
                    ? BiometricsResources.TxtBiometricLockedPermanentlyLabel
                    : BiometricsResources.TxtFingerprintLockedPermanentlyLabel;
                ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error, toastMessage,
                    MvxMsgToast.ToastLength.Long);
                XService.Instance.BiometricsClient.ClearBiometrics();
                PreferencesService.Instance.EnableBiometrics = false;
                return FingerprintPermissionResult.Refused;
            }

            // Covers every other failure code, such as a cancelled scan, with no clearing of
            // stored biometrics.
            PreferencesService.Instance.EnableBiometrics = false;
            return FingerprintPermissionResult.Refused;
        }

        private async Task<StoredBiometricsInfos> GenerateWebApiBiometricToken()
        {
            // Guid.Parse throws FormatException if the stored DeviceId is not a GUID string.
            var tokenGenerationResult = await AuthenticationService.Instance
                .GenerateBiometricToken(Guid.Parse(PreferencesService.Instance.DeviceId));

            // A null response or Success false both yield null, which the caller treats as a
            // refusal.
            if (tokenGenerationResult == null || !tokenGenerationResult.Success)
            {
                return null;
            }

            // UserEmail is null when there is no current profile or user.
            return new StoredBiometricsInfos {BiometricId = tokenGenerationResult.Token, UserEmail = EltariaApp.Instance.CurrentUserProfile?.User?.Mail };
        }

        private Task<StoredBiometricsInfos> GenerateClientBiometricToken()
        {
            return XService.Instance.BiometricsClient.GenerateBiometricToken();
        }

        public Task<FingerprintAuthenticationResult> AuthenticateWithFingerprint(object context,
            Type viewModelFromType)
        {
            return AuthenticateWithFingerprintImpl(context, viewModelFromType);
        }

        private async Task<FingerprintAuthenticationResult> AuthenticateWithFingerprintImpl(object context,
            Type viewModelFromType)
        {
            // Fails with code None, without showing any view, when the user has disabled
            // biometrics or the device cannot authenticate.
            if (!PreferencesService.Instance.EnableBiometrics ||
                !XService.Instance.BiometricsClient.CanAuthenticateWithFingerprint())
            {
                return FingerprintAuthenticationResult.Failed(FingerprintAuthenticationResult.ErrorCode.None);
            }

            var result = await XService.Instance.BiometricsClient.ShowAuthenticateFingerprintView(
                context, viewModelFromType);

            // For example, a Lockout result shows the lockout toast and then the Lockout result
            // itself is returned; a None result matches no handler.
            if (_fingerprintAuthenticationResultHandlers.TryGetValue(result.Code, out var fingerprintAuthenticationResultHandler))
            {
                await fingerprintAuthenticationResultHandler(context, viewModelFromType);
            }
            return result;
        }

        /// <summary>
        /// Also resets IsFingerprintPermissionAlreadyAsked so the permission prompt can be shown
        /// again after the fingerprints change. The logout view is skipped when the attempt came
        /// from AccessHomeViewModel.
        /// </summary>
        private async Task HandleFingerprintModified(object context, Type viewModelFromType)
        {
            if (viewModelFromType != typeof(AccessHomeViewModel))
            {
                await XService.Instance.BiometricsClient.ShowFingerprintModifiedLogoutView(context, viewModelFromType);
            }
            PreferencesService.Instance.EnableBiometrics = false;
            PreferencesService.Instance.IsFingerprintPermissionAlreadyAsked = false;
            XService.Instance.BiometricsClient.ClearBiometrics();
        }

    
        /// <summary>
        /// Navigates to the biometric lock screen, passing the originating view model type. This is
        /// skipped when already on that screen or on the access home, and on Android.
        /// </summary>
        private async Task HandleCancelled(object context, Type viewModelFromType)
        {
            if (viewModelFromType != typeof(BiometricLockViewModel) &&
                viewModelFromType != typeof(AccessHomeViewModel) &&
                !EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                await NavigationService.Instance.Navigate<BiometricLockViewModel,
                    BiometricLockViewModel.Navigation>(new BiometricLockViewModel.Navigation(viewModelFromType));
            }
        }

        /// <summary>
        /// Only shows a toast; unlike the lockout path during validation, stored biometrics are
        /// kept.
        /// </summary>
        private Task HandleLockout(object context, Type viewModelFromType)
        {
            ToastMessagingService.Instance.SendToast(this, Common.Models.ToastMessaging.ToastMessageType.Error,
                EltariaApp.Instance.CurrentDevice.IsIos
                    ? BiometricsResources.TxtBiometricLockoutTitleLabel
                    : BiometricsResources.TxtFingerprintLockedLabel, MvxMsgToast.ToastLength.Long);
            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Wraps the LoggedInByForm preference in a completed task.
        /// </summary>
        public Task<bool> AllowFingerprintAuthentication()
        {
            return Task.FromResult(PreferencesService.Instance.LoggedInByForm);
        }
    }
}
