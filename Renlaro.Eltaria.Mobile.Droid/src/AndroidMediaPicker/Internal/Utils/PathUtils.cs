using Android.Content;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Utils
{
    /// <summary>
    /// Finds the file path behind a media uri: a file uri's own path, or a content uri's _data
    /// column. Null when the uri leads to no file.
    /// </summary>
    public static class PathUtils
    {
        public static string GetPath(Context context, Android.Net.Uri uri)
        {
            if (uri == null)
                return null;
            if (uri.Scheme == "file")
                return uri.Path;
            return PhotoMetadataUtils.GetPath(context.ContentResolver, uri);
        }
    }
}
