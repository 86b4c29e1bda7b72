// Stand-in for Microsoft.AppCenter.Analytics: events are taken, nothing is sent anywhere.
namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static Task SetEnabledAsync(bool enabled)
        {
            return Task.CompletedTask;
        }

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
        }
    }
}
