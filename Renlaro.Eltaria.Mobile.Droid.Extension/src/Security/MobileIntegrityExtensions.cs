/*
 * Converts an integrity token validation response into a security check result, copying the rooted
 * flag and using the response's safe flag as validity.
 */
using Eltaria.Mobile.Core.Services.Security;
using Eltaria.DataObject.Mobile;

namespace Renlaro.Eltaria.Mobile.Droid.Extension.Security
{
    internal static class MobileIntegrityExtensions
    {
        /// <summary>
        /// A null response gives a failed check (not valid, not rooted) instead of throwing, so
        /// callers always get a result.
        /// </summary>
        public static SecurityCheckAppIntegrity ToSecurityCheckAppIntegrity(this MobileIntegrityValidateTokenResponse response) => response switch
        {
            null => new SecurityCheckAppIntegrity
            {
                IsRooted = false,
                IsValid = false
            },
            _ => new SecurityCheckAppIntegrity
            {
                IsRooted = response.IsRooted,
                IsValid = response.IsSafe
            }
        };
    }
}
