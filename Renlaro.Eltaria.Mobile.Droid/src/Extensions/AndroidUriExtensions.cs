/*
 * Reads a content URI's display name with a ContentResolver query and its MIME type with
 * ContentResolver.GetType. Both return null when the provider gives nothing usable.
 */
using System;
using Android.Content;
using Android.Net;
using Android.Provider;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class AndroidUriExtensions
    {
        public static string GetFilename(this Android.Net.Uri uri, Context context)
        {
            // A null projection asks for every column. The query may also return a null cursor,
            // which is checked below.
            var cursor = context.ContentResolver.Query(uri, null, null, null, null);
            try
            {
                string result = null;
                if (cursor != null && cursor.MoveToFirst())
                {
                    var columnIndex = cursor.GetColumnIndex(IOpenableColumns.DisplayName);
                    // GetColumnIndex gives -1 when the provider has no display-name column. This
                    // early return still runs the finally block, so the cursor is closed.
                    if (columnIndex == -1)
                    {
                        return null;
                    }

                    result = cursor.GetString(columnIndex);
                }

                return result;
            }
            finally
            {
                cursor?.Close();
            }
        }

        public static string GetContentUriMimeType(this Android.Net.Uri contentUri, Context context)
        {
            try
            {
                // Any exception from the resolver is logged and becomes null, the same result
                // GetType gives for an unknown type.
                return context.ContentResolver.GetType(contentUri);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return null;
            }
        }
    }
}
