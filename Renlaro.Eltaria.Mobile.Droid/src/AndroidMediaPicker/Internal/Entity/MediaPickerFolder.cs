/*
 * Represents one album or bucket of media for the picker and carries it across parcels. ValueOf
 * builds a folder from a cursor's bucket id, bucket name and count columns plus a cover Uri. The
 * exported CREATOR rebuilds folders from parcels in the same field order that WriteToParcel uses.
 * The Id "-1" marks the all-media album, whose DisplayName is the localized label rather than the
 * stored name.
 */
using System;
using Android.Database;
using Android.OS;
using Android.Provider;
using Java.Interop;
using Eltaria.Mobile.EmbeddedResources;
using static Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Loader.MediaPickerFolderLoader;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity
{
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.androidmediapicker.internal.entity.MediaPickerFolder")]
    public class MediaPickerFolder : Java.Lang.Object, IParcelable
    {
        /// <summary>
        /// Reserved Id of the all-media album. IsAll compares the Id against it by string value.
        /// </summary>
        public static readonly string AlbumIdAll = "-1";
        public static readonly string AlbumNameAll = AndroidMediaPickerStrings.TxtAlbumNameAllLabel;
        private readonly string _displayName;

        public MediaPickerFolder(string id, Android.Net.Uri coverPath, string albumName, long count)
        {
            Id = id;
            CoverUri = coverPath;
            _displayName = albumName;
            Count = count;
        }

        public MediaPickerFolder(Parcel source)
        {
            Id = source.ReadString();
            CoverUri = (Android.Net.Uri)source.ReadParcelable(Java.Lang.Class.FromType(typeof(Android.Net.Uri)).ClassLoader);
            _displayName = source.ReadString();
            Count = source.ReadLong();
        }

        public string Id { get; }

        public Android.Net.Uri CoverUri { get; }

        public long Count { get; set; }

        public string DisplayName
        {
            get
            {
                return IsAll ? AlbumNameAll : _displayName;
            }
        }

        public bool IsAll
        {
            get
            {
                return Id == AlbumIdAll;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return Count == 0;
            }
        }


        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, [Android.Runtime.GeneratedEnum] ParcelableWriteFlags flags)
        {
            dest.WriteString(Id);
            dest.WriteParcelable(CoverUri, 0);
            // DisplayName is written here, not the stored name, so an all-media folder carries the
            // localized label, and that label becomes its stored name after unparcelling.
            dest.WriteString(DisplayName);
            dest.WriteLong(Count);
        }

        [ExportField("CREATOR")]
        public static AlbumCreator InitializeCreator()
        {
            return new AlbumCreator();
        }

        public static MediaPickerFolder ValueOf(ICursor cursor)
        {
            Android.Net.Uri coverUri = GetUri(cursor);
            // These column reads are not guarded, unlike the cover, so a failing read throws out
            // of ValueOf.
            return new MediaPickerFolder(cursor.GetString(cursor.GetColumnIndex("bucket_id")), coverUri, cursor.GetString(cursor.GetColumnIndex("bucket_display_name")), cursor.GetLong(cursor.GetColumnIndex("_count")));
        }

        /// <summary>
        /// Before Android Q the cover is built from the file path in the _data column; from Q on it
        /// is parsed from the loader's ColumnUri column. Any exception while reading or parsing
        /// gives a null cover instead of failing the folder.
        /// </summary>
        static Android.Net.Uri GetUri(ICursor cursor)
        {
            try
            {
                return (Build.VERSION.SdkInt < BuildVersionCodes.Q)
                      ? Android.Net.Uri.FromFile(new Java.IO.File(cursor.GetString(cursor.GetColumnIndex("_data"))))
                      : Android.Net.Uri.Parse(cursor.GetString(cursor.GetColumnIndex(ColumnUri)));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void AddCaptureCount()
        {
            // Adds one to Count, so a folder that had Count 0 is no longer IsEmpty.
            Count++;
        }

        public class AlbumCreator : Java.Lang.Object, IParcelableCreator
        {
            public Java.Lang.Object CreateFromParcel(Parcel source)
            {
                return new MediaPickerFolder(source);
            }

            public Java.Lang.Object[] NewArray(int size)
            {
                return new MediaPickerFolder[size];
            }
        }
    }
}
