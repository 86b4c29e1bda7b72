// Stand-in for Microsoft.AppCenter's AppCenter: the SDK's start and user id are taken, nothing is
// sent anywhere.
namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
        }

        public static void SetUserId(string userId)
        {
        }
    }
}
