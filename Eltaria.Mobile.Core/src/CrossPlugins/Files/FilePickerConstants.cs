/*
 * Groups MIME type strings by kind (video, zip, audio) for file picking.
 */
using System.Collections.Generic;

namespace Eltaria.Mobile.Core.CrossPlugins.Files
{
    public static class FilePickerConstants
    {
        /// <summary>
        /// Each property uses =&gt;, so every read builds a new list. Callers can change the result
        /// without affecting anyone else, but repeated reads allocate each time.
        /// </summary>
        public static List<string> VideoMimeTypes => new()
        {
            "video/x-msvideo",
            "video/mpeg",
            "video/ogg",
            "video/webm",
            "video/3gpp",
            "video/3gpp2",
            "video/mp4",
            "video/quicktime",
            "video/x-ms-wmv"
        };
        
        public static List<string> ZipMimeTypes => new()
        {
            "application/zip",
            "application/x-zip-compressed",
            "multipart/x-zip"
        };

        public static List<string> AudioMimeTypes => new()
        {
            "application/ogg",
            "audio/mpeg"
        };
    }
}
