/*
 * Links a stored user record to an AndroidKeyStore AES key that needs user authentication, for
 * fingerprint enrolment and unlock. ShowValidateFingerprintView sets an encrypting cipher and
 * ShowAuthenticateFingerprintView a decrypting one in the static CryptoObject, then navigates to
 * the fingerprint view model. SaveBiometricId and GetSavedBiometricIdImpl use that cipher once and
 * then dispose it. The record is written twice under one key name: encrypted and Base64-encoded in
 * Preferences, and as plain JSON in SecureStorage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Security.Keystore;
using Java.Security;
using Java.Security.Spec;
using Java.Util.Concurrent;
using Javax.Crypto;
using Javax.Crypto.Spec;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.Biometrics;
using Eltaria.Mobile.Core.ViewModels.Biometrics;
using MvvmCross.Plugin.Messenger;
using Exception = System.Exception;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using Xamarin.Essentials;
using Renlaro.Eltaria.Mobile.Droid;
using Eltaria.Mobile.Common.Extensions;
using AndroidX.Core.Hardware.Fingerprint;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using FingerprintAuthenticationResult = Eltaria.Mobile.Core.ViewModels.Biometrics.FingerprintAuthenticationResult;
using CryptoObject = AndroidX.Core.Hardware.Fingerprint.FingerprintManagerCompat.CryptoObject;
using Android.Content;
using Android.Provider;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Fingerprint
{
    public class FingerprintClient: IBiometricsClient
    {
        /// <summary>
        /// Key name for both the Preferences entry and the SecureStorage entry.
        /// </summary>
        public static readonly string EltariaBiometricKey = "EltariaBiometricId";

        /// <summary>
        /// The keystore alias is prefixed with the package name, e.g.
        /// "com.example.app.EltariaBiometricId".
        /// </summary>
        public static readonly string BiometricKeyStoreKey = $"{AndroidService.Instance.Context.PackageName}.{EltariaBiometricKey}";
        public static readonly string AndroidKeyStore = "AndroidKeyStore";
        public static readonly string Transformation = "AES/CBC/PKCS7Padding";

        /// <summary>
        /// The same IV is used for every encryption and decryption. GetSecretKey disables
        /// randomized encryption, which lets the key accept it.
        /// </summary>
        public static readonly byte[] FixedIv = new byte[] { 
	        0x41, 0x01, 0x02, 0x17, 
	        0x04, 0x05, 0x06, 0x07,
	        0x20, 0x15, 0x0a, 0x0b, 
	        0x0c, 0x0d, 0x54, 0x2d 
        };

        /// <summary>
        /// Set by the Show* methods and consumed by SaveBiometricId and GetSavedBiometricIdImpl,
        /// which dispose it and set it to null. Each of those two therefore needs a fresh Show*
        /// call before it runs.
        /// </summary>
        public static CryptoObject CryptoObject { get; set; }

        public void ClearBiometrics()
        {
            try
            {
                // Removes only the encrypted Preferences copy. Deleting the keystore entry makes
                // the next CreateCipher generate a new key.
                Preferences.Remove(EltariaBiometricKey);

                var keyStore = KeyStore.GetInstance(AndroidKeyStore);
                keyStore.Load(null);
                keyStore.DeleteEntry(BiometricKeyStoreKey);
            }
            catch (Exception exc)
            {
                AppLogger.Instance.TrackException(exc);
            }
        }

        public Task<StoredBiometricsInfos> GetSavedBiometricId(bool authenticatedByFingerprint = true)
        {
	        return GetSavedBiometricIdImpl(authenticatedByFingerprint);
        }

        async Task<StoredBiometricsInfos> GetSavedBiometricIdImpl(bool authenticatedByFingerprint = true)
        {
            // The SecureStorage JSON is read and deserialized first. This copy, not the decrypted
            // Preferences data, is what the success path and the tolerated exception paths return.
            var encrypted = await SecureStorage.GetAsync(EltariaBiometricKey);

            var infos = JsonConvert.DeserializeObject<StoredBiometricsInfos>(encrypted);
            
            try
            {
                var encryptedData = Preferences.Get(EltariaBiometricKey, string.Empty);
                // An empty Preferences value means nothing was saved. The method then returns an
                // empty email with Guid.Empty instead of null.
                if (encryptedData.IsNullOrWhiteSpace())
                {
                    return new StoredBiometricsInfos
                    {
                        UserEmail = string.Empty,
                        BiometricId = Guid.Empty,
                    };
                }

                var dataEncrypted = Convert.FromBase64String(encryptedData);
                // DoFinal with the decrypt cipher decides the path taken. If it succeeds, infos is
                // returned; if the key or authentication fails, one of the catch blocks below
                // runs. The cipher is disposed only when decryption succeeds.
                var encodedData = CryptoObject.Cipher.DoFinal(dataEncrypted);
                var jsonDecrypted = Encoding.UTF8.GetString(encodedData);
                ((Java.Lang.Object) CryptoObject).Dispose();
                CryptoObject = null;

                return infos;
            }
            catch (IllegalBlockSizeException blockExc)
            {
                // This exception is tolerated only when a SecureStorage record exists and the
                // caller reports the unlock was not by fingerprint. With
                // authenticatedByFingerprint false and stored JSON, infos is returned; otherwise
                // the exception is logged and null returned.
                if (encrypted.IsNotNullOrWhiteSpace()
                    && !authenticatedByFingerprint)
                {
	                return infos;
                }

                AppLogger.Instance.TrackException(blockExc);
                return null;
            }
            catch (Exception exc)
            {
                // A UserNotAuthenticatedException returns infos whenever SecureStorage has a
                // record, whatever the value of authenticatedByFingerprint. Any other exception is
                // logged and yields null.
                if (exc is Android.Security.Keystore.UserNotAuthenticatedException)
                {
                    if (encrypted.IsNotNullOrWhiteSpace())
                        return infos;

                    AppLogger.Instance.TrackException(exc);
                    return null;
                }

                AppLogger.Instance.TrackException(exc);
                return null;
            }
        }

        public async Task SaveBiometricId(StoredBiometricsInfos infos)
        {
            var infosJson = JsonConvert.SerializeObject(infos);
            var encodedData = CryptoObject.Cipher.DoFinal(Encoding.UTF8.GetBytes(infosJson));

            Preferences.Set(EltariaBiometricKey, Convert.ToBase64String(encodedData));

            // The same JSON is also kept unencrypted in SecureStorage, and reads return this copy.
            await SecureStorage.SetAsync(EltariaBiometricKey, infosJson);

            ((Java.Lang.Object) CryptoObject).Dispose();
            CryptoObject = null;
        }

        public bool CanAuthenticateWithFingerprint()
        {
            var fingerprintManager = FingerprintManagerCompat.From(AndroidService.Instance.Context);

            // Test for secure lock screen, hardware support and fingerprint enrolled
            return ((KeyguardManager) AndroidService.Instance.Context.GetSystemService(Context.KeyguardService)).IsKeyguardSecure &&
                fingerprintManager.IsHardwareDetected &&
                fingerprintManager.HasEnrolledFingerprints;
        }

        public async Task<FingerprintAuthenticationResult> ShowValidateFingerprintView(object context, Type viewModelFromType)
        {
	        try
	        {
		        // The cipher is built before navigation. A key invalidated by a new fingerprint
		        // enrolment throws KeyPermanentlyInvalidatedException here, which becomes a
		        // Cancelled failure.
		        CryptoObject = new CryptoObject(CreateCipher(CipherMode.EncryptMode));

		        var result = await NavigationService.Instance.Navigate<FingerprintAuthenticationViewModel,
			        FingerprintAuthenticationViewModel.Navigation, FingerprintAuthenticationResult>(
			        new FingerprintAuthenticationViewModel.Navigation()
			        {
				        IsActivation = true,
				        CanCancel = true,
				        IsAuthentication = false
			        });

		        // If the user cancels activation, a warning says fingerprint validation is
		        // mandatory, and the cancelled result is still returned.
		        if (!result.Success && result.Code == FingerprintAuthenticationResult.ErrorCode.Cancelled)
		        {
			        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning,
				        Biometrics.TxtValidateFingerprintMandatoryLabel);
		        }

		        return result;
	        }
	        catch (Android.Security.Keystore.KeyPermanentlyInvalidatedException keyPermanentlyInvalidatedException)
	        {
		        return FingerprintAuthenticationResult.Failed(FingerprintAuthenticationResult.ErrorCode.Cancelled);
	        }
	        catch (Exception ex)
	        {
		        AppLogger.Instance.TrackException(ex);
		        return FingerprintAuthenticationResult.Failed(FingerprintAuthenticationResult.ErrorCode.None);
	        }
        }

        public async Task<FingerprintAuthenticationResult> ShowAuthenticateFingerprintView(object context, Type viewModelFromType)
        {
	        try
	        {
		        CryptoObject = new CryptoObject(CreateCipher(CipherMode.DecryptMode));

		        // Cancelling and the authentication flag are allowed only when the caller is
		        // AccessHomeViewModel.
		        var result = await NavigationService.Instance.Navigate<FingerprintAuthenticationViewModel,
			        FingerprintAuthenticationViewModel.Navigation, FingerprintAuthenticationResult>(
			        new FingerprintAuthenticationViewModel.Navigation()
			        {
				        IsActivation = false,
				        CanCancel = viewModelFromType == typeof(AccessHomeViewModel),
				        IsAuthentication = viewModelFromType == typeof(AccessHomeViewModel)
			        });

		        if (result.Success)
		        {
			        // result.UsingFingerprint decides whether an IllegalBlockSizeException during
			        // decryption may fall back to the stored record. A null record turns the
			        // success into a Cancelled failure.
			        var biometricInfos = await GetSavedBiometricIdImpl(result.UsingFingerprint);
			        if (biometricInfos == null)
				        return FingerprintAuthenticationResult.Failed(FingerprintAuthenticationResult.ErrorCode
					        .Cancelled);

			        result.BiometricInfos = biometricInfos;
			        return result;
		        }

		        return result;
	        }
	        catch (Android.Security.Keystore.KeyPermanentlyInvalidatedException)
	        {
		        return FingerprintAuthenticationResult.Failed(FingerprintAuthenticationResult.ErrorCode.Cancelled);
	        }
	        catch (Exception ex)
	        {
		        AppLogger.Instance.TrackException(ex);
		        return FingerprintAuthenticationResult.Failed(FingerprintAuthenticationResult.ErrorCode.None);
	        }
        }

        private Cipher CreateCipher(CipherMode mode)
        {
			var cipher = Cipher.GetInstance(Transformation);
			// Both modes pass FixedIv, so data encrypted by one cipher decrypts with a later
			// DecryptMode cipher under the same key.
			cipher.Init(mode, GetSecretKey(), new IvParameterSpec(FixedIv));

			return cipher;
        }

        private ISecretKey GetSecretKey()
        {
			var keyStore = KeyStore.GetInstance(AndroidKeyStore);
			keyStore.Load(null);

			KeyStore.SecretKeyEntry entry = null;
			try
            {
				// A failed lookup is logged and treated as a missing entry, so a new key is
				// generated under the same alias.
				entry = (KeyStore.SecretKeyEntry) keyStore.GetEntry(BiometricKeyStoreKey, null);
			}
			catch(Exception ex)
            {
				AppLogger.Instance.TrackException(ex);
			}

			ISecretKey key;
			if (entry == null)
            {
				var keyGenerator = KeyGenerator.GetInstance("AES", AndroidKeyStore);
				// The key requires user authentication and is invalidated when a new biometric is
				// enrolled. Randomized encryption is turned off so the caller-supplied IV is
				// accepted.
				keyGenerator.Init(new KeyGenParameterSpec.Builder(BiometricKeyStoreKey, KeyStorePurpose.Encrypt | KeyStorePurpose.Decrypt)
					.SetBlockModes(KeyProperties.BlockModeCbc)
					.SetEncryptionPaddings(KeyProperties.EncryptionPaddingPkcs7)
					.SetRandomizedEncryptionRequired(false)
					.SetUserAuthenticationRequired(true)
					.SetInvalidatedByBiometricEnrollment(true)
					.Build());
				key = keyGenerator.GenerateKey();
			}
			else
            {
				key = entry.SecretKey;
            }

			return key;
        }

        public async Task<bool> ShowAskPermissionView(object context, Type viewModelFromType)
        {
            var result = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(
                new GenericConfirmRemoveViewModel.Navigation(
                    Biometrics.TxtFingerprintPermissionMessageLabel,
                    Biometrics.TxtBiometricPermissionYesLabel,
                    Biometrics.TxtBiometricPermissionNoLabel,
                    viewModelFromType == typeof(RootViewModel),
                    false));
            return result.Value;
        }

        public Task<StoredBiometricsInfos> GenerateBiometricToken()
        {
            // Builds a new random BiometricId with the current user's mail, or a null email when
            // no profile or user is loaded. Nothing is stored until SaveBiometricId runs.
            return Task.FromResult(new StoredBiometricsInfos
            {
                UserEmail = EltariaApp.Instance.CurrentUserProfile?.User?.Mail,
                BiometricId = Guid.NewGuid(),
            });
        }

        public async Task<bool> ShowFingerprintModifiedLogoutView(object context, Type viewModelFromType)
        {
            var popUpResult = await NavigationService.Instance.Navigate<GenericLabelDialogViewModel, GenericLabelDialogViewModel.Navigation, NavigationResults.BoolResult>(
                new GenericLabelDialogViewModel.Navigation(
					Biometrics.TxtFingerprintInvalidatedLabel));

            // Logout is published once the dialog returns, whatever the user chose.
            EltariaMvxMessenger.Instance.Publish(new LogoutMessage(this), false);

            return popUpResult.Value;
        }
    }
}
