// Stand-in for Microsoft.AppCenter.Crashes' ErrorReport, the report of a crash.
namespace Microsoft.AppCenter.Crashes
{
    public class ErrorReport
    {
        public string Id { get; set; }

        public DateTimeOffset AppErrorTime { get; set; }
    }
}
