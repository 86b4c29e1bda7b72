/*
 * Reports a user as connected only when the instance and payload exist and the auth token is
 * present and reports itself valid.
 */
namespace Eltaria.Mobile.Client.Extensions.Security
{
    public static class EltariaApiSecurityExtensions
    {
        public static bool IsUserConnected(this EltariaApiSecurity instance)
        {
            if (instance?.CurrentApiPayload == null)
                return false;

            return instance.CurrentApiPayload.AuthToken != null && instance.CurrentApiPayload.AuthToken.IsValid;
        }
    }
}
