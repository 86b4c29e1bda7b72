using System;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity
{
    /// <summary>
    /// A media already online (an url with its short id and media key) offered in the picker beside
    /// or instead of the device's own media. Parcelable so a list of them passes in fragment
    /// arguments; its rows come from UploadImageViewModelExtensions.ToAvailableMediaMatrixCursor.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.androidmediapicker.internal.entity.ParcelableAvailableMedia")]
    public class ParcelableAvailableMedia : Java.Lang.Object, IMediaPickerItem
    {
        public ParcelableAvailableMedia(string mimeType, string url, string shortId, string mediaKey)
        {
            MimeType = mimeType;
            Url = url;
            ShortId = shortId;
            MediaKey = mediaKey;
        }

        /// <summary>
        /// Reads in the order WriteToParcel writes: mime type, url, short id, media key.
        /// </summary>
        ParcelableAvailableMedia(Parcel source)
            : this(source.ReadString(), source.ReadString(), source.ReadString(), source.ReadString())
        {
        }

        public string MimeType { get; }

        public string Url { get; }

        public string ShortId { get; }

        public string MediaKey { get; }

        /// <summary>The size is unknown for an online media.</summary>
        public long Size => 0;

        public bool IsImage()
        {
            return AndroidMediaPicker.MimeType.IsImage(MimeType);
        }

        public bool IsVideo()
        {
            return AndroidMediaPicker.MimeType.IsVideo(MimeType);
        }

        /// <summary>
        /// Identity is the media's url: the same media offered twice is one selection.
        /// </summary>
        public bool IsSameAs(IMediaPickerItem item)
        {
            return item is ParcelableAvailableMedia other && string.Equals(Url, other.Url, StringComparison.Ordinal);
        }

        /// <summary>
        /// True when the url ends with one of the type's extensions, case ignored.
        /// </summary>
        public bool CheckType(MimeType type, ContentResolver contentResolver)
        {
            if (string.IsNullOrEmpty(Url) || type?.Extensions == null)
                return false;
            var path = Url.Split('?')[0].ToLowerInvariant();
            foreach (var extension in type.Extensions)
            {
                if (path.EndsWith(extension.ToLowerInvariant(), StringComparison.Ordinal))
                    return true;
            }
            return false;
        }

        public Android.Net.Uri GetUri()
        {
            return Android.Net.Uri.Parse(Url);
        }

        public Android.Net.Uri GetHdUri()
        {
            return GetUri();
        }

        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
        {
            dest.WriteString(MimeType);
            dest.WriteString(Url);
            dest.WriteString(ShortId);
            dest.WriteString(MediaKey);
        }

        [ExportField("CREATOR")]
        public static AvailableMediaCreator InitializeCreator()
        {
            return new AvailableMediaCreator();
        }

        /// <summary>
        /// Builds the media of the cursor's current row: the url is in the display name column,
        /// next to mime_type, short_id and media_key.
        /// </summary>
        public static ParcelableAvailableMedia ValueOf(ICursor cursor)
        {
            string Read(string column)
            {
                var index = cursor.GetColumnIndex(column);
                return index < 0 ? null : cursor.GetString(index);
            }

            return new ParcelableAvailableMedia(Read("mime_type"), Read("_display_name"), Read("short_id"), Read("media_key"));
        }

        public class AvailableMediaCreator : Java.Lang.Object, IParcelableCreator
        {
            public Java.Lang.Object CreateFromParcel(Parcel source)
            {
                return new ParcelableAvailableMedia(source);
            }

            public Java.Lang.Object[] NewArray(int size)
            {
                return new ParcelableAvailableMedia[size];
            }
        }
    }
}
