// Stand-in for Microsoft.Maui.ApplicationModel's AppInfo: the running program's name and version,
// taken from its entry assembly.
using System.Reflection;

namespace Microsoft.Maui.ApplicationModel
{
    public static class AppInfo
    {
        private static AssemblyName Entry => (Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly).GetName();

        public static string Name => Entry.Name;

        public static string PackageName => Entry.Name;

        public static string VersionString => Entry.Version?.ToString(3);

        public static string BuildString => Entry.Version?.ToString();
    }
}
