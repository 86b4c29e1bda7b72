using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Provider;
using AndroidX.Loader.Content;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Loader
{
    /// <summary>
    /// Loads the albums (media store buckets) holding the media the picker shows. The result has
    /// one row per album, in the order of their latest media, after a first row for all media
    /// (id MediaPickerFolder.AlbumIdAll) counting every media, with the latest one as its cover.
    /// Rows hold bucket_id, bucket_display_name, _count and the cover in ColumnUri (and _data).
    /// </summary>
    public class MediaPickerFolderLoader : CursorLoader
    {
        public const string ColumnUri = "uri";
        public const string ColumnCount = "_count";

        const int MediaTypeImage = 1;
        const int MediaTypeVideo = 3;

        static readonly string[] Projection = { "_id", "bucket_id", "bucket_display_name", "mime_type" };
        static readonly string[] Columns = { "_id", "bucket_id", "bucket_display_name", "mime_type", ColumnUri, "_data", ColumnCount };

        MediaPickerFolderLoader(Context context, string selection, string[] selectionArgs)
            : base(context, MediaStore.Files.GetContentUri("external"), Projection, selection, selectionArgs, "date_modified DESC")
        {
        }

        /// <summary>
        /// Only images, only videos or both, as the selection spec asks; empty files are left out.
        /// </summary>
        public static CursorLoader NewInstance(Context context)
        {
            var spec = SelectionSpec.GetInstance();
            if (spec.OnlyShowImages())
                return new MediaPickerFolderLoader(context, "media_type=? AND _size>0", new[] { MediaTypeImage.ToString() });
            if (spec.OnlyShowVideos())
                return new MediaPickerFolderLoader(context, "media_type=? AND _size>0", new[] { MediaTypeVideo.ToString() });
            return new MediaPickerFolderLoader(context, "(media_type=? OR media_type=?) AND _size>0", new[] { MediaTypeImage.ToString(), MediaTypeVideo.ToString() });
        }

        public override Java.Lang.Object LoadInBackground()
        {
            var media = base.LoadInBackground() as ICursor;

            var albumIds = new List<string>();
            var albums = new Dictionary<string, (long Id, string Name, string MimeType, string Cover, long Count)>();
            string allCover = null;
            long total = 0;

            if (media != null)
            {
                var uriBase = MediaStore.Files.GetContentUri("external");
                while (media.MoveToNext())
                {
                    var id = media.GetLong(media.GetColumnIndex("_id"));
                    var bucketId = media.GetString(media.GetColumnIndex("bucket_id"));
                    var cover = ContentUris.WithAppendedId(uriBase, id).ToString();
                    total++;
                    allCover ??= cover;
                    if (albums.TryGetValue(bucketId ?? "", out var album))
                    {
                        album.Count++;
                        albums[bucketId ?? ""] = album;
                    }
                    else
                    {
                        albumIds.Add(bucketId ?? "");
                        albums[bucketId ?? ""] = (id, media.GetString(media.GetColumnIndex("bucket_display_name")), media.GetString(media.GetColumnIndex("mime_type")), cover, 1);
                    }
                }
                media.Close();
            }

            var result = new MatrixCursor(Columns);
            result.AddRow(new object[] { long.Parse(MediaPickerFolder.AlbumIdAll), MediaPickerFolder.AlbumIdAll, MediaPickerFolder.AlbumNameAll, null, allCover, null, total });
            foreach (var bucketId in albumIds)
            {
                var album = albums[bucketId];
                result.AddRow(new object[] { album.Id, bucketId, album.Name, album.MimeType, album.Cover, null, album.Count });
            }
            return result;
        }
    }
}
