/*
 * Reports a user as connected only when the instance has a payload whose AuthToken exists and is
 * valid.
 */
namespace Eltaria.Mobile.Client.Extensions
{
   public static class EltariaApiSecurityExtensions
    {

       public static bool IsUserConnected(this EltariaApiSecurity instance)
       {
           if (instance?.CurrentApiPayload == null) return false;

           return instance.CurrentApiPayload.AuthToken != null && instance.CurrentApiPayload.AuthToken.IsValid;
      }
    }
}
