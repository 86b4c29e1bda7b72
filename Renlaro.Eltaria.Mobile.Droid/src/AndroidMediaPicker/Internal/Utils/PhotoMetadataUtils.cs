using Android.Content;
using Android.Database;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Utils
{
    public static class PhotoMetadataUtils
    {
        /// <summary>
        /// The file path in the _data column of a media content uri, or null.
        /// </summary>
        public static string GetPath(ContentResolver resolver, Android.Net.Uri uri)
        {
            if (uri == null || uri.Scheme != "content")
                return null;

            ICursor cursor = null;
            try
            {
                cursor = resolver.Query(uri, new[] { "_data" }, null, null, null);
                if (cursor == null || !cursor.MoveToFirst())
                    return null;
                var index = cursor.GetColumnIndex("_data");
                return index < 0 ? null : cursor.GetString(index);
            }
            finally
            {
                cursor?.Close();
            }
        }

        /// <summary>
        /// Null when the item may be selected: its type is one the picker asked for and no filter
        /// of the selection spec rejects it. Otherwise the cause to show.
        /// </summary>
        public static IncapableCause IsAcceptable(Context context, IMediaPickerItem item)
        {
            if (!IsSelectableType(context, item))
            {
                return new IncapableCause(AndroidMediaPickerStrings.TxtErrorFileTypeLabel);
            }

            var filters = SelectionSpec.GetInstance().Filters;
            if (filters != null)
            {
                foreach (var filter in filters)
                {
                    var cause = filter.Filter(context, item);
                    if (cause != null)
                    {
                        return cause;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Every type is selectable when the picker asked for none.
        /// </summary>
        private static bool IsSelectableType(Context context, IMediaPickerItem item)
        {
            if (context == null)
                return false;

            var types = SelectionSpec.GetInstance().MimeTypeSet;
            if (types == null || types.Count == 0)
                return true;

            foreach (var type in types)
            {
                if (item.CheckType(type, context.ContentResolver))
                    return true;
            }
            return false;
        }
    }
}
