// Stand-in for Microsoft.Maui.Storage's ReadOnlyFile: a file handed to another app, by its path.
namespace Microsoft.Maui.Storage
{
    public class ReadOnlyFile
    {
        public ReadOnlyFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }
}
