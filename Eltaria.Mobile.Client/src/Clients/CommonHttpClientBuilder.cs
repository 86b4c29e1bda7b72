/*
 * Creates HttpClient instances that decompress gzip/deflate replies, validate server certificates
 * against pinned public keys and carry the default Eltaria headers. CreateClient wraps a fresh
 * handler from GetSslVerificationHandler, whose callback runs on each TLS handshake. The callback
 * decides by the configured host list and allowed keys. Accepted path and certificate pairs go
 * into a static cache shared by all handlers, so later handshakes skip the key comparison. Header
 * values are read from the EltariaApiSecurity payload when the client is created.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Client.Clients;

public class CommonHttpClientBuilder
{
    /// <summary>
    /// Entries have the form "AbsolutePath|certificate hash". They are added only after a
    /// pinned-key match and are never removed here, so they last for the whole process.
    /// </summary>
    private static List<string> _cachedAllowedRequests;

    /// <summary>
    /// With includeDefaultHeaders false, the client gets only the pinning handler. Otherwise it
    /// also gets the device, version, app and Accept headers. Disposing the client also disposes
    /// the handler.
    /// </summary>
    public static HttpClient CreateClient(bool includeDefaultHeaders = true)
    {
        var client = new HttpClient(GetSslVerificationHandler());

        if (!includeDefaultHeaders) return client;

        var defaultHeaders = GetDefaultHeaders(true);
        foreach (var defaultHeader in defaultHeaders)
        {
            client.DefaultRequestHeaders.Add(defaultHeader.Key, defaultHeader.Value);
        }

        return client;
    }

    public static HttpClientHandler GetSslVerificationHandler()
    {
        // Initialized lazily on the first handler creation, before any callback can read it.
        _cachedAllowedRequests ??= [];

        return new HttpClientHandler
        {
            AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate,
            ServerCertificateCustomValidationCallback = (message, certificate, chain, sslPolicyErrors) =>
            {
                // Checks run in order: bypass flag, host list, null certificate, expiry, cache
                // hit, then public-key match. The first rejection returns false, which fails the
                // handshake and makes the request throw.
                try
                {
                    /*
                     * To enable emulator support, add to all android emulator the certificate of the 
                     * server to http://10.0.2.2:81, and set BypassCertificateSpinning to true to use
                     * these services for IOS or Android.
                     */

                    // Emulator bypass
                    if (AppConfiguration.BypassCertificateSpinning)
                    {
                        // Returning true here also ignores sslPolicyErrors, so even platform chain
                        // errors are accepted.
                        return true;
                    }

                    // The host is lowercased before lookup, so HostsToVerify entries must be
                    // lowercase to match. For example, "Api.Host" is looked up as "api.host".
                    var isVerifiedHost = GlobalConfiguration.HostsToVerify.Contains(message.RequestUri.Host.ToLowerInvariant());

                    // Hosts that are not listed (used to add 3d party apis) get the platform validation only
                    if (!isVerifiedHost)
                    {
                        // Unlisted hosts are accepted only when the platform reports no chain or
                        // name errors.
                        return sslPolicyErrors == SslPolicyErrors.None;
                    }

                    // Check if we have a certificate
                    if (certificate == null)
                    {
                        AppLogger.Instance.TrackException(
                            "Certficate Pinning Validation Error",
                            new System.Exception(message.RequestUri.ToString()),
                            new Dictionary<string, string>
                            {
                                { "reason", "Certificate is null" }
                            });

                        return false;
                    }

                    // Check if the certificate is still valid
                    if (certificate.NotAfter <= System.DateTime.Now)
                    {
                        // Expiry is compared in local time. Both local and UTC values are logged
                        // so clock or zone problems can be diagnosed.
                        AppLogger.Instance.TrackException(
                            "Certficate Pinning Validation Error",
                            new System.Exception(message.RequestUri.ToString()),
                            new Dictionary<string, string>
                            {
                                { "reason", "Certificate date invalid" },
                                { "NotAfter" , certificate.NotAfter.ToString("F") },
                                { "CurrentDate" , System.DateTime.Now.ToString("F") },
                                { "NotAfterUtc" , certificate.NotAfter.ToUniversalTime().ToString("F") },
                                { "CurrentDateUtc" , System.DateTime.UtcNow.ToString("F") }
                            });

                        return false;
                    }

                    // Cache / Only validate the first time
                    var cacheKey = message.RequestUri.AbsolutePath + "|" + certificate.GetCertHashString();
                    // Because the key joins path and certificate hash, "/a|H" and "/b|H" are each
                    // checked once. A renewed certificate gives a new hash and forces a fresh
                    // check.
                    if (_cachedAllowedRequests.Contains(cacheKey))
                    {
                        return true;
                    }

                    // Validate the Public Key in the list
                    var publicKey = certificate.GetPublicKeyString().Replace("\n", "").Replace("\r", "");
                    // Line breaks are stripped from the hex key string, which is then uppercased
                    // below, so AllowedPublicKeys values must be stored as uppercase hex without
                    // breaks.
                    var isValid = !string.IsNullOrWhiteSpace(publicKey);
                    if (isValid)
                    {
                        isValid = GlobalConfiguration.AllowedPublicKeys.Values.Contains(publicKey.ToUpperInvariant());

                        if (isValid)
                        {
                            // Only matches are cached, so a rejected key is compared again on
                            // every handshake.
                            _cachedAllowedRequests.Add(cacheKey);
                        }
                        else
                        {
                            AppLogger.Instance.TrackException(
                                "Certificate Pinning Validation Error",
                                new System.Exception(message.RequestUri.ToString()), new Dictionary<string, string>
                                {
                                    { "reason", "Public Key is not in AllowedPublicKeys" },
                                    {"key", publicKey.ToUpperInvariant()}
                                });
                        }
                    }
                    else
                    {
                        AppLogger.Instance.TrackException(
                            "Certificate Pinning Validation Error",
                            new System.Exception(message.RequestUri.ToString()), new Dictionary<string, string>
                            {
                                { "reason", "Public Key is null or whitespace" }
                            });
                    }

                    // False when the key is blank or not in the allowed set.
                    return isValid;
                }
                catch (System.Exception ex)
                {
                    // Any exception inside the callback is logged and the connection is rejected
                    // rather than accepted.
                    AppLogger.Instance.TrackException(ex);
                    return false;
                }
            }
        };
    }

    /// <summary>
    /// Device and version are the ToString forms of the current payload values, so a client created
    /// before Initialize sends their defaults. The Huawei header is always the text "False".
    /// </summary>
    public static Dictionary<string, string> GetDefaultHeaders(bool includeAccept)
    {
        var result = new Dictionary<string, string>
        {
            { "X-Eltaria-Device", EltariaApiSecurity.Instance.CurrentApiPayload.DeviceOsName.ToString() },
            { "X-Eltaria-VersionId", EltariaApiSecurity.Instance.CurrentApiPayload.CurrentVersion.ToString() },
            { "X-Eltaria-AppId", ApiKeys.MobileAppId },
            { "X-Eltaria-Huawei", false.ToString() }
        };

        // Accept is added only on request. CreateClient always asks for it.
        if (includeAccept)
        {
            result.Add("Accept", "application/json");
        }

        return result;
    }
}
