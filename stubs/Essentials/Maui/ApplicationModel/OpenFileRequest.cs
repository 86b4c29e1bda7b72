// Stand-in for Microsoft.Maui.ApplicationModel's OpenFileRequest: a file to open in another app.
using Microsoft.Maui.Storage;

namespace Microsoft.Maui.ApplicationModel
{
    public class OpenFileRequest
    {
        public ReadOnlyFile File { get; set; }
    }
}
