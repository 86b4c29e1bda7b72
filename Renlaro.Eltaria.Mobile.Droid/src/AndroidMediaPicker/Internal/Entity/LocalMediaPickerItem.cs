/*
 * Represents one local media row from a MediaStore-style cursor and carries it across Android
 * parcels. ValueOf reads each column separately, keeps a default when a read throws, and builds
 * the item through the constructor that derives a content Uri from the MIME type. ValueOf yields
 * null when the id cannot be read. WriteToParcel and the private Parcel constructor must handle
 * the same fields in the same order, and the exported CREATOR supplies ItemCreator so Android can
 * rebuild items. Identity is the Id: IsSameAs compares only Ids, and the capture entry uses a
 * reserved negative Id.
 */
using System;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Provider;
using Android.Text;
using Android.Webkit;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Utils;
using Java.Interop;
using Eltaria.Mobile.Common.Services;
using AndroidUri = Android.Net.Uri;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity
{
    /// <summary>
    /// Gives the Java peer class a fixed name instead of a generated one.
    /// </summary>
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.androidmediapicker.internal.entity.LocalMediaPickerItem")]
    public class LocalMediaPickerItem : Java.Lang.Object, IMediaPickerItem
    {
        /// <summary>
        /// Reserved Id that marks the capture entry. IsCapture compares against it, so any row
        /// carrying this Id would count as capture.
        /// </summary>
        public const long ItemIdCapture = -42;
        public const string ItemDisplayNameCapture = "Capture";

        public LocalMediaPickerItem(long id, string mimeType, long size, long duration, string displayName, long width, long height, int orientation)
        {
            Id = id;
            MimeType = mimeType;
            AndroidUri contentUri;
            // MimeType is assigned first because IsImage and IsVideo read it; the base Uri is
            // chosen from it and the Id is then appended. For example, an image with Id 57 gets
            // the external images content Uri with /57 appended. A type that is neither image nor
            // video falls back to the external Files Uri.
            if (IsImage())
            {
                contentUri = Android.Provider.MediaStore.Images.Media.ExternalContentUri;
            }
            else if (IsVideo())
            {
                contentUri = Android.Provider.MediaStore.Video.Media.ExternalContentUri;
            }
            else
            {
                contentUri = MediaStore.Files.GetContentUri("external");
            }
            ContentUri = ContentUris.WithAppendedId(contentUri, id);
            Size = size;
            Duration = duration;
            DisplayName = displayName;
            Width = width;
            Height = height;
            Orientation = orientation;
        }

        /// <summary>
        /// Uses the given Uri as it is, without deriving one from the MIME type.
        /// </summary>
        public LocalMediaPickerItem(AndroidUri contentUri, long id, string mimeType, long size, long duration, string displayName, long width, long height, int orientation)
        {
            Id = id;
            MimeType = mimeType;
            ContentUri = contentUri;
            Size = size;
            Duration = duration;
            DisplayName = displayName;
            Width = width;
            Height = height;
            Orientation = orientation;
        }

        LocalMediaPickerItem(Parcel source)
        {
            // Fields are read in exactly the order WriteToParcel writes them: Id, MimeType,
            // ContentUri, Size, Duration, Width, Height, DisplayName, Orientation. Reordering
            // either side shifts every later value.
            Id = source.ReadLong();
            MimeType = source.ReadString();
            // The Uri class loader is passed so the parcelled Uri can be rebuilt.
            ContentUri = (AndroidUri)source.ReadParcelable(Java.Lang.Class.FromType(typeof(AndroidUri)).ClassLoader);
            Size = source.ReadLong();
            Duration = source.ReadLong();
            Width = source.ReadLong();
            Height = source.ReadLong();
            DisplayName = source.ReadString();
            Orientation = source.ReadInt();
        }

        public AndroidUri ContentUri { get; }

        public long Size { get; }

        public string MimeType { get; }

        public long Id { get; }

        public long Duration { get; }

        public string DisplayName { get; set; }

        public long Width { get; set; }

        public long Height { get; set; }

        public int Orientation { get; set; }

        public int DescribeContents()
        {
            return 0;
        }

        public void WriteToParcel(Parcel dest, [Android.Runtime.GeneratedEnum] ParcelableWriteFlags flags)
        {
            dest.WriteLong(Id);
            dest.WriteString(MimeType);
            dest.WriteParcelable(ContentUri, 0);
            dest.WriteLong(Size);
            dest.WriteLong(Duration);
            dest.WriteLong(Width);
            dest.WriteLong(Height);
            dest.WriteString(DisplayName);
            dest.WriteInt(Orientation);
        }

        /// <summary>
        /// Exposes the creator as the static CREATOR field that the Parcelable contract expects on
        /// the Java side.
        /// </summary>
        [ExportField("CREATOR")]
        public static ItemCreator InitializeCreator()
        {
            return new ItemCreator();
        }

        public static LocalMediaPickerItem ValueOf(ICursor cursor)
        {
            // long.MinValue marks an id that could not be read. It is checked only after all
            // columns have been tried.
            long id = long.MinValue;

            try
            {
                // Each column has its own try block, so a failing read is logged and the remaining
                // columns are still read, keeping the defaults declared before each block.
                id = cursor.GetLong(cursor.GetColumnIndex("_id"));
            }
            catch (Java.Lang.Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            string mimeType = "";
            try
            {
                mimeType = cursor.GetString(cursor.GetColumnIndex("mime_type"));
            }
            catch (Java.Lang.Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            long size = 0;
            try
            {
                size = cursor.GetLong(cursor.GetColumnIndex("_size"));
            }
            catch (Java.Lang.Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            long duration = 0;
            try
            {
                duration = cursor.GetLong(cursor.GetColumnIndex("duration"));
            }
            catch (Java.Lang.Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            string displayName = "";
            try
            {
                displayName = cursor.GetString(cursor.GetColumnIndex("_display_name"));
            }
            catch (Java.Lang.Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            long width = 0;
            try
            {
                width = cursor.GetLong(cursor.GetColumnIndex("width"));
            }
            catch (Java.Lang.Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            long height = 0;
            try
            {
                height = cursor.GetLong(cursor.GetColumnIndex("height"));
            }
            catch (Java.Lang.Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            int orientation = 0;
            try
            {
                orientation = cursor.GetInt(cursor.GetColumnIndex("orientation"));
            }
            catch (Java.Lang.Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }

            // A row without a readable id yields null, so callers must handle null. Other failing
            // columns only leave defaults such as 0 or an empty string.
            if (id == long.MinValue)
                return null;

            return new LocalMediaPickerItem(id, mimeType, size, duration, displayName, width, height, orientation);
        }

        public bool IsCapture()
        {
            return Id == ItemIdCapture;
        }

        public bool IsImage()
        {
            return AndroidMediaPicker.MimeType.IsImage(MimeType);
        }

        public bool IsVideo()
        {
            return AndroidMediaPicker.MimeType.IsVideo(MimeType);
        }

        public bool IsGif()
        {
            return AndroidMediaPicker.MimeType.IsGif(MimeType);
        }

        public bool IsSameAs(IMediaPickerItem item)
        {
            // Matches only another LocalMediaPickerItem with an equal Id. MIME type, Uri and the
            // other fields are ignored, and no other IMediaPickerItem implementation ever matches.
            if (item is LocalMediaPickerItem other)
            {
                return Id == other.Id;
            }
            return false;
        }

        /// <summary>
        /// Tests each extension of typeToCheck, first against the extension that MimeTypeMap gives
        /// for the resolver's reported type, then against the suffix of the file path. For example,
        /// a reported type of image/jpeg maps to jpg, so an extension list that contains jpg
        /// matches at once without a path lookup.
        /// </summary>
        public bool CheckType(MimeType typeToCheck, ContentResolver resolver)
        {
            MimeTypeMap map = MimeTypeMap.Singleton;
            // Without a Uri there is nothing to resolve, so the item does not match.
            if (ContentUri == null) return false;
            String type = map.GetExtensionFromMimeType(resolver.GetType(ContentUri));
            String path = null;
            var pathParsed = false;
            foreach (String extension in typeToCheck.Extensions)
            {
                if (extension.Equals(type))
                {
                    return true;
                }
                // The path is looked up at most once, and only after the first extension fails the
                // type comparison.
                if (!pathParsed)
                {
                    // optimization: only getByPath when really needed
                    path = PhotoMetadataUtils.GetPath(resolver, ContentUri);
                    if (!TextUtils.IsEmpty(path))
                    {
                        // The path is lowercased but the extensions are compared as given, so only
                        // lowercase extensions can match by path. For example, PHOTO.PNG becomes
                        // photo.png and matches png.
                        path = path.ToLower();
                    }
                    pathParsed = true;
                }
                if (path != null && path.EndsWith(extension))
                {
                    return true;
                }
            }
            return false;
        }

        public AndroidUri GetUri()
        {
            return ContentUri;
        }

        public AndroidUri GetHdUri()
        {
            // The HD Uri is the same ContentUri that GetUri returns.
            return ContentUri;
        }

        /// <summary>
        /// Creator that Android uses to rebuild items. CreateFromParcel goes through the Parcel
        /// constructor, and NewArray returns a typed array of the requested length.
        /// </summary>
        public class ItemCreator : Java.Lang.Object, IParcelableCreator
        {
            public Java.Lang.Object CreateFromParcel(Parcel source)
            {
                return new LocalMediaPickerItem(source);
            }

            public Java.Lang.Object[] NewArray(int size)
            {
                return new LocalMediaPickerItem[size];
            }
        }
    }
}
