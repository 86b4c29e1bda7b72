/*
 * Toast notification parameter keys; both keys start with the prefix followed by an underscore.
 */
namespace Eltaria.Mobile.Common.Constants
{
    public static class NotificationHubConstants
    {
        public const string ToastNotifParamsPrefix = "soctoast";
        public const string NotifIdKey = "soctoast_id";
        public const string NotifCompIdKey = "soctoast_org";
    }
}
