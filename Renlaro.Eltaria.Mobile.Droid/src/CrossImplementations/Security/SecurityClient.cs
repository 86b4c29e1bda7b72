/*
 * Runs two SafetyNet checks on the device and reports each as a result object: a harmful-app scan,
 * which first asks for Verify Apps to be on, and an attestation, which sends a nonce and checks
 * the answer's payload. Neither public method lets an exception out. Any exception becomes a
 * failed error code, with its message and the exception itself kept on the result. The SafetyNet
 * client is made on first use and shared by both checks.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Common.Apis;
using Android.Gms.SafetyNet;
using Newtonsoft.Json;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Core.CrossPlugins.Security;
using Eltaria.Mobile.Core.Services.Security;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Security
{
    public class SecurityClient : ISecurityClient
    {
        SafetyNetClient _safetyNetClient;
        SafetyNetApiAttestationResponse _attestationResponse;

        /// <summary>
        /// Built once, from the activity in front at the first call. Every later call reuses that
        /// same client.
        /// </summary>
        SafetyNetClient GetSafetyNetClient()
        {
            if (_safetyNetClient != null)
                return _safetyNetClient;

            _safetyNetClient = SafetyNetClass.GetClient(AndroidService.Instance.CurrentTopActivity.Activity);

            return _safetyNetClient;
        }

        public SecurityClient()
        {
            new GoogleApiClient.Builder(AndroidService.Instance.Context).AddApi(SafetyNetClass.API).Build();
        }

        public async Task<SecurityCheckHarmfulAppsValidation> CheckHarmfulAppsAsync()
        {
            var check = new SecurityCheckHarmfulAppsValidation
            {
                HarmfulApps = new System.Collections.Generic.Dictionary<string, string>()
            };

            try
            {
                // The harmful-app list needs Verify Apps to be on. If it stays off, the check ends
                // with AndroidAppsVerificationDisabled and IsClear stays false.
                var verifyAppsStatus = await GetSafetyNetClient().EnableVerifyAppsAsync();

                if (!verifyAppsStatus.IsVerifyAppsEnabled)
                {
                    check.ErrorCode = SecurityErrorCode.AndroidAppsVerificationDisabled;
                    check.Error = "The user didn't give consent to enable the Verify Apps feature.";
                    return check;
                }

                var harmfulAppsResponse = await GetSafetyNetClient().ListHarmfulAppsAsync();

                // A null response is reported as a failed check, never as a clear one.
                if (harmfulAppsResponse == null)
                {
                    check.ErrorCode = SecurityErrorCode.CheckHarmfulFailed;
                    check.Error = "ListHarmfulAppsAsync failed";
                    return check;
                }

                // Each harmful app adds two entries, numbered from 1. For example, two apps give
                // Harmful-ApkPackageName-1, Harmful-ApkCategory-1, Harmful-ApkPackageName-2 and
                // Harmful-ApkCategory-2. A null or empty list counts as clear.
                if (harmfulAppsResponse.HarmfulAppsList != null && harmfulAppsResponse.HarmfulAppsList.Any())
                {
                    var count = 1;

                    foreach (var harmfulApp in harmfulAppsResponse.HarmfulAppsList)
                    {
                        check.HarmfulApps.Add(string.Format("Harmful-ApkPackageName-{0}", count), harmfulApp.ApkPackageName);
                        check.HarmfulApps.Add(string.Format("Harmful-ApkCategory-{0}", count), harmfulApp.ApkCategory.ToString());

                        count++;
                    }

                    check.ErrorCode = SecurityErrorCode.AndroidHarmfulApp;
                    check.Error = "Harmful app detected";
                }
                else
                {
                    check.IsClear = true;
                }

            }
            catch (System.Exception ex)
            {
                check.ErrorCode = SecurityErrorCode.CheckHarmfulFailed;
                check.Error = ex.Message;
                check.Exception = ex;
            }

            return check;
        }

        public async Task<SecurityCheckAppIntegrity> CheckIntegrityAsync()
        {
            var check = new SecurityCheckAppIntegrity();

            try
            {
                // The same nonce bytes go into the request and later into VerifyAttestResponse.
                // There they are compared with the nonce echoed in the answer.
                var nonce = Nonce.Generate(16);

                var safetyResponse = await GetSafetyNetClient().AttestAsync(nonce, ApiKeys.GoogleApiKey);

                // With no JWS result there is nothing to decode, so the check fails before
                // VerifyAttestResponse runs.
                if (safetyResponse == null || string.IsNullOrEmpty(safetyResponse.JwsResult))
                {
                    check.ErrorCode = SecurityErrorCode.CheckIntegrityFailed;
                    check.Error = "Failed to Check Compatibility";
                    return check;
                }

                _attestationResponse = safetyResponse;

                var decodedResult = safetyResponse.DecodeJwsResult(nonce);

                return VerifyAttestResponse(decodedResult, nonce);
            }
            catch (System.Exception ex)
            {
                check.ErrorCode = SecurityErrorCode.CheckIntegrityFailed;
                check.Error = ex.Message;
                check.Exception = ex;
                return check;
            }
        }

        /// <summary>
        /// Starts as valid and returns at once as invalid on the first hard failure: an error in
        /// the payload, a nonce mismatch or a package mismatch. A failed CTS profile match marks
        /// the device rooted but leaves IsValid true and carries on. A later mismatch then
        /// overwrites its Error and ErrorCode.
        /// </summary>
        SecurityCheckAppIntegrity VerifyAttestResponse(string data, byte[] sentNonce)
        {
            var result = new SecurityCheckAppIntegrity();

            try
            {
                result.IsValid = true;

                var attestResponse = JsonConvert.DeserializeObject<AttestResponse>(data);

                if (!string.IsNullOrEmpty(attestResponse.error))
                {
                    result.Error = attestResponse.error;
                    result.ErrorCode = SecurityErrorCode.CheckIntegrityFailed;
                    result.IsValid = false;
                    return result;
                }

                if (!attestResponse.ctsProfileMatch)
                {
                    result.Error = "CTS Profile was false, device is probably rooted";
                    result.ErrorCode = SecurityErrorCode.AndroidRooted;
                    result.IsRooted = true;
                }

                // The payload holds the nonce as Base64 text, so the sent bytes are encoded before
                // the string compare. For example, 16 bytes encode to 24 characters, padding
                // included.
                var responseNonce = Convert.ToBase64String(sentNonce);

                if (!attestResponse.nonce.Equals(responseNonce))
                {
                    result.Error = "Nonce's do no match";
                    result.ErrorCode = SecurityErrorCode.AndroidNonceNotMatch;
                    result.IsValid = false;
                    return result;
                }

                // The attested package must be this app's own package name.
                if (AndroidService.Instance.Context.PackageName != attestResponse.apkPackageName)
                {
                    result.Error = "Package Names do not match: " + attestResponse.apkPackageName;
                    result.ErrorCode = SecurityErrorCode.AndroidPackageNotMatch;
                    result.IsValid = false;
                    return result;
                }


            }
            catch (System.Exception ex)
            {
                result.ErrorCode = SecurityErrorCode.CheckIntegrityFailed;
                result.Error = ex.Message;
                result.Exception = ex;
                result.IsValid = false;
            }

            return result;
        }


        /// <summary>
        /// The payload decoded from the attestation's JWS result. VerifyAttestResponse reads only
        /// error, nonce, ctsProfileMatch and apkPackageName; the other fields are filled but not
        /// checked here.
        /// </summary>
        public class AttestResponse
        {
            public string error { get; set; }
            public string nonce { get; set; }
            public long timestampMs { get; set; }
            public string apkPackageName { get; set; }
            public string apkDigestSha256 { get; set; }
            public bool ctsProfileMatch { get; set; }
            public string[] apkCertificateDigestSha256 { get; set; }
            public bool basicIntegrity { get; set; }
            public string evaluationType { get; set; }
        }

    }
}
