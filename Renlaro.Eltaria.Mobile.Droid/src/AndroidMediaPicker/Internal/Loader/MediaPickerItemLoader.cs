/*
 * Queries the device's external MediaStore files table for images and/or videos with a nonzero
 * size, newest modified first, and can prepend a capture row to the results. The constructor is
 * private, so callers must build the loader through NewInstance, which turns SelectionSpec and the
 * album into a parameterised selection. LoadInBackground runs the query through the base
 * CursorLoader. When capture is wanted and the device has a camera, it copies every row into a
 * MatrixCursor after the capture row, so the capture row always comes first.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Provider;
using AndroidX.Loader.Content;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Loader
{
    /// <summary>
    /// Loads the media of one album (all albums for the all-media album), latest first, as the
    /// selection spec allows (images, videos or both; empty files left out). With capture
    /// enabled and a camera on the device, a first row with LocalMediaPickerItem.ItemIdCapture
    /// stands for the capture cell.
    /// </summary>
    public class MediaPickerItemLoader : CursorLoader
    {
        /// <summary>
        /// MediaStore media_type codes for images and videos, passed as query arguments.
        /// </summary>
        const int MediaTypeImage = 1;
        const int MediaTypeVideo = 3;

        /// <summary>
        /// Column order is relied on: LoadInBackground reads positions 1 and 2 as strings and every
        /// other position as a long, and the capture row lists its values in this same order.
        /// </summary>
        static readonly string[] Projection = { "_id", "_display_name", "mime_type", "_size", "duration", "width", "height", "orientation" };

        readonly bool _enableCapture;

        MediaPickerItemLoader(Context context, string selection, string[] selectionArgs, bool capture)
            : base(context, MediaStore.Files.GetContentUri("external"), Projection, selection, selectionArgs, "date_modified DESC")
        {
            _enableCapture = capture;
        }

        public static CursorLoader NewInstance(Context context, MediaPickerFolder album, bool capture)
        {
            var spec = SelectionSpec.GetInstance();
            var types = new List<string>();
            if (!spec.OnlyShowVideos())
                types.Add(MediaTypeImage.ToString());
            if (!spec.OnlyShowImages())
                types.Add(MediaTypeVideo.ToString());

            // With both types allowed the selection becomes "(media_type=? OR media_type=?) AND
            // _size>0" and the args are ["1","3"]; one placeholder is emitted per entry in types.
            var selection = "(" + string.Join(" OR ", types.ConvertAll(_ => "media_type=?")) + ") AND _size>0";
            // Args start with the type codes in placeholder order, so the album id must be added
            // after them to match the trailing bucket_id placeholder.
            var args = new List<string>(types);
            if (!album.IsAll)
            {
                selection += " AND bucket_id=?";
                args.Add(album.Id);
            }
            return new MediaPickerItemLoader(context, selection, args.ToArray(), capture);
        }

        public override Java.Lang.Object LoadInBackground()
        {
            var media = base.LoadInBackground() as ICursor;
            // A missing PackageManager counts as no camera.
            var hasCamera = Context.PackageManager?.HasSystemFeature(PackageManager.FeatureCameraAny) ?? false;
            if (!_enableCapture || !hasCamera)
                return (Java.Lang.Object)media;

            // A MatrixCursor is built so that the capture row can go ahead of the query rows,
            // which are copied in after it.
            var result = new MatrixCursor(Projection);
            result.AddRow(new object[] { LocalMediaPickerItem.ItemIdCapture, LocalMediaPickerItem.ItemDisplayNameCapture, "", 0L, 0L, 0L, 0L, 0 });
            if (media != null)
            {
                while (media.MoveToNext())
                {
                    var row = new object[Projection.Length];
                    for (var i = 0; i < Projection.Length; i++)
                    {
                        var index = media.GetColumnIndex(Projection[i]);
                        // A column absent from the source cursor is copied as null; display name
                        // and mime type are read as strings, and every other column, orientation
                        // included, is read as a long.
                        row[i] = index < 0 ? null : i == 1 || i == 2 ? media.GetString(index) : media.GetLong(index);
                    }
                    result.AddRow(row);
                }
                // The source cursor is closed once copied, because only the MatrixCursor is handed
                // back.
                media.Close();
            }
            return result;
        }
    }
}
