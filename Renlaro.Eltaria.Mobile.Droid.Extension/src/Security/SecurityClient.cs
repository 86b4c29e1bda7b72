/*
 * Runs two SafetyNet checks on the device through one lazily created SafetyNetClient: a scan for
 * harmful apps and an attestation of device and app integrity. Neither check throws. Each returns
 * a result object that reports failures and caught exceptions through its ErrorCode, Error and
 * Exception fields. CheckIntegrityAsync sends a fresh nonce with the attestation request. It then
 * passes the decoded response and that nonce to VerifyAttestResponse, which checks the error
 * field, the CTS profile, the nonce and the package name.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Extension.Security
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Android.Content;
    using Android.Gms.Common;
    using Android.Gms.Common.Apis;
    using Android.Gms.SafetyNet;
    using Renlaro.Eltaria.Mobile.Droid.Shared.Security;
    using Newtonsoft.Json;
    using global::Eltaria.Mobile.Common.Configuration;
    using global::Eltaria.Mobile.Common.Services;
    using global::Eltaria.Mobile.Core.CrossPlugins.Security;
    using global::Eltaria.Mobile.Core.Helpers;
    using global::Eltaria.Mobile.Core.Services.Security;
    using static Android.Gms.SafetyNet.SafetyNetApiAttestationResponseExtensions;

    public class SecurityClient : ISecurityClient
    {
        private SafetyNetClient _safetyNetClient;
        private SafetyNetApiAttestationResponse _attestationResponse;

        public SecurityClient()
        {
            // Build a client instance to communicate with Google Play services.
            var googleClient = new GoogleApiClient.Builder(AndroidService.Instance.Context)
                .AddApi(SafetyNetClass.API)
                .Build();
        }

        /// <summary>
        /// The client is created on first use and cached, so it stays bound to the activity that
        /// was on top at the first call.
        /// </summary>
        private SafetyNetClient GetSafetyNetClient()
        {
            if (_safetyNetClient != null)
                return _safetyNetClient;

            _safetyNetClient = SafetyNetClass.GetClient(AndroidService.Instance.CurrentTopActivity.Activity);

            return _safetyNetClient;
        }
        // https://developer.android.com/training/safetynet/hb

        /// <summary>
        /// Determines whether this instance check harmful apps.
        /// </summary>
        /// <returns>The check harmful apps.</returns>
        public async Task<SecurityCheckHarmfulAppsValidation> CheckHarmfulAppsAsync()
        {
            // HarmfulApps starts empty, so callers can read it on every path, including early
            // returns and exceptions.
            var check = new SecurityCheckHarmfulAppsValidation
            {
                HarmfulApps = new Dictionary<string, string>()
            };

            try
            {

                // EnableVerifyAppsAsync asks the user to turn on Verify Apps if it is off. A
                // refusal ends the check with AndroidAppsVerificationDisabled and IsClear left
                // false.
                var response = await GetSafetyNetClient().EnableVerifyAppsAsync();
                if (!response.IsVerifyAppsEnabled)
                {
                    check.ErrorCode = SecurityErrorCode.AndroidAppsVerificationDisabled;
                    check.Error = "The user didn't give consent to enable the Verify Apps feature.";
                    return check;
                }
                // The user has consented to enable the Verify Apps feature.
                SafetyNetApiHarmfulAppsResponse appsResponse = await GetSafetyNetClient().ListHarmfulAppsAsync();
                // A null response is reported as CheckHarmfulFailed. A null or empty app list is
                // not an error and falls through to IsClear.
                if (appsResponse == null)
                {
                    check.ErrorCode = SecurityErrorCode.CheckHarmfulFailed;
                    check.Error = "ListHarmfulAppsAsync failed";
                    return check;
                }

                if (appsResponse.HarmfulAppsList != null &&
                    appsResponse.HarmfulAppsList.Any())
                {
                    // The counter starts at 1 and makes each key unique, so Add never meets a
                    // duplicate. For example, two apps give Harmful-ApkPackageName-1,
                    // Harmful-ApkCategory-1, Harmful-ApkPackageName-2 and Harmful-ApkCategory-2.
                    var count = 1;
                    foreach (var app in appsResponse.HarmfulAppsList)
                    {
                        check.HarmfulApps.Add($"Harmful-ApkPackageName-{count}", app.ApkPackageName);
                        check.HarmfulApps.Add($"Harmful-ApkCategory-{count}", app.ApkCategory.ToString());
                        count++;
                    }
                    check.ErrorCode = SecurityErrorCode.AndroidHarmfulApp;
                    check.Error = "Harmful app detected";
                    return check;
                }
                // IsClear is set only here, after Verify Apps is enabled and the app list comes
                // back with no entries.
                check.IsClear = true;
            }
            catch (Exception e)
            {
                check.ErrorCode = SecurityErrorCode.CheckHarmfulFailed;
                check.Error = e.Message;
                check.Exception = e;
            }

            return check;
        }

        public async Task<SecurityCheckAppIntegrity> CheckIntegrityAsync()
        {
            var check = new SecurityCheckAppIntegrity();
            try
            {
                // Nonce is required by SafetyNet Api
                var nonce = Nonce.Generate(16);

                // Call AttestAsync
                var response = await GetSafetyNetClient().AttestAsync(nonce, ApiKeys.GoogleApiKey);

                // The response is decoded only when it has a JWS result. A null response or an
                // empty result gives CheckIntegrityFailed without calling VerifyAttestResponse.
                if (response != null && !string.IsNullOrEmpty(response.JwsResult))
                {
                    _attestationResponse = response;
                    // Decode AttestationResponse
                    var data = response.DecodeJwsResult(nonce);
                    // The same nonce bytes that were sent with the request are passed on for the
                    // comparison.
                    return VerifyAttestResponse(data, nonce);
                }
                check.ErrorCode = SecurityErrorCode.CheckIntegrityFailed;
                check.Error = "Failed to Check Compatibility";
                return check;
            }
            catch (Exception e)
            {
                check.ErrorCode = SecurityErrorCode.CheckIntegrityFailed;
                check.Error = e.Message;
                check.Exception = e;
                return check;
            }

        }

        /// <summary>
        /// Starts with IsValid true and clears it on an error field, a nonce mismatch, a package
        /// mismatch or an exception. A failed CTS profile match only sets IsRooted and checking
        /// goes on, so a later failure overwrites its Error and ErrorCode. With ctsProfileMatch
        /// false and everything else matching, the result is valid and rooted with AndroidRooted.
        /// If the nonce also differs, ErrorCode becomes AndroidNonceNotMatch and IsValid false.
        /// </summary>
        SecurityCheckAppIntegrity VerifyAttestResponse(string data, byte[] sentNonce)
        {
            var appIntegrity = new SecurityCheckAppIntegrity();
            try
            {
                appIntegrity.IsValid = true;
                var response = JsonConvert.DeserializeObject<AttestResponse>(data);
                if (!string.IsNullOrEmpty(response.error))
                {
                    appIntegrity.Error = response.error;
                    appIntegrity.ErrorCode = SecurityErrorCode.CheckIntegrityFailed;
                    appIntegrity.IsValid = false;
                    return appIntegrity;
                }

                if (!response.ctsProfileMatch)
                {
                    appIntegrity.Error = $"CTS Profile was false, device is probably rooted";
                    appIntegrity.ErrorCode = SecurityErrorCode.AndroidRooted;
                    appIntegrity.IsRooted = true;
                }

                // The sent nonce is compared in Base64 form. If the nonce field is missing, Equals
                // throws and the catch reports CheckIntegrityFailed.
                var nonce = Convert.ToBase64String(sentNonce);
                if (!response.nonce.Equals(nonce))
                {
                    appIntegrity.Error = "Nonce's do no match";
                    appIntegrity.ErrorCode = SecurityErrorCode.AndroidNonceNotMatch;
                    appIntegrity.IsValid = false;
                    return appIntegrity;
                }

                // The response's package name is compared with the running app's own, so an
                // attestation produced for another package is rejected.
                if (AndroidService.Instance.Context.PackageName != response.apkPackageName)
                {
                    appIntegrity.Error = $"Package Names do not match: {response.apkPackageName}";
                    appIntegrity.ErrorCode = SecurityErrorCode.AndroidPackageNotMatch;
                    appIntegrity.IsValid = false;
                    return appIntegrity;
                }
            }
            catch (Exception e)
            {
                appIntegrity.ErrorCode = SecurityErrorCode.CheckIntegrityFailed;
                appIntegrity.Error = e.Message;
                appIntegrity.Exception = e;
                appIntegrity.IsValid = false;
            }
            return appIntegrity;
        }

        /// <summary>
        /// Holds the fields of the decoded attestation JSON. Newtonsoft matches JSON keys to these
        /// names without regard to case. Only error, nonce, apkPackageName and ctsProfileMatch are
        /// read here.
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
