/*
 * Turns upload view models into parcelable media records and lays those records out as rows of a
 * MatrixCursor with MediaStore-style columns. ToParcelableAvailableMediaArray maps each view model
 * through ToParcelableAvailableMedia, which takes its MIME type from GetMimeType.
 * ToAvailableMediaMatrixCursor then reads the parcelable records back into cursor rows.
 */
using Android.Database;
using Android.OS;
using Android.Provider;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Eltaria.Mobile.Core.ViewModels.Upload;
using System.Collections.Generic;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class UploadImageViewModelExtensions
    {
        /// <summary>
        /// Keeps the enumeration order, one element per view model; an empty sequence gives an
        /// empty array.
        /// </summary>
        public static IParcelable[] ToParcelableAvailableMediaArray(this IEnumerable<UploadImageViewModel> viewModels)
        {
            List<IParcelable> list = new List<IParcelable>();
            foreach (UploadImageViewModel viewModel in viewModels)
            {
                list.Add(viewModel.ToParcelableAvailableMedia());
            }

            return list.ToArray();
        }

        public static ParcelableAvailableMedia ToParcelableAvailableMedia(this UploadImageViewModel viewModel)
        {
            // The arguments go in the order MIME type, image string, short id, media key, and the
            // image is passed as its ToString text.
            return new ParcelableAvailableMedia(viewModel.GetMimeType(), viewModel.Image.ToString(), viewModel.ShortId, viewModel.MediaKey);
        }

        public static string GetMimeType(this UploadImageViewModel viewModel)
        {
            // Ignores the view model, so every item is reported with the same wildcard image type.
            return "image/*";
        }

        public static MatrixCursor ToAvailableMediaMatrixCursor(this IEnumerable<ParcelableAvailableMedia> viewModels)
        {
            // Column order must match the value order in each row below; the last three columns
            // are names of this app rather than MediaStore columns.
            MatrixCursor cursor = new MatrixCursor(new[]
            {
                MediaStore.IMediaColumns.Id,
                MediaStore.IMediaColumns.DisplayName,
                MediaStore.IMediaColumns.MimeType,
                MediaStore.IMediaColumns.Size,
                "duration",
                "short_id",
                "media_key"
            });

            // Adds one row per record in order; with no records the cursor has its columns but no
            // rows.
            foreach (var media in viewModels)
            {
                // Id, size and duration hold long.MinValue as a marker, because these items are
                // not real MediaStore rows.
                cursor.NewRow()
                    .Add(MediaStore.IMediaColumns.Id, long.MinValue)
                    .Add(MediaStore.IMediaColumns.DisplayName, media.Url.ToString())
                    .Add(MediaStore.IMediaColumns.MimeType, media.MimeType)
                    .Add(MediaStore.IMediaColumns.Size, long.MinValue)
                    .Add("duration", long.MinValue)
                    .Add("short_id", media.ShortId)
                    .Add("media_key", media.MediaKey);
            }


            return cursor;
        }
    }
}
