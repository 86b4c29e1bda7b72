// Stand-in for Microsoft.AppCenter.Crashes: errors are taken, nothing is sent anywhere (with
// ELTARIA_LOG_ERRORS set, each is written to the standard error instead), and no crash of an
// earlier session is ever recorded.
namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static Task SetEnabledAsync(bool enabled)
        {
            return Task.CompletedTask;
        }

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ELTARIA_LOG_ERRORS")))
                Console.Error.WriteLine($"error reported: {exception}");
        }

        public static Task<bool> HasCrashedInLastSessionAsync()
        {
            return Task.FromResult(false);
        }

        public static Task<ErrorReport> GetLastSessionCrashReportAsync()
        {
            return Task.FromResult<ErrorReport>(null);
        }
    }
}
