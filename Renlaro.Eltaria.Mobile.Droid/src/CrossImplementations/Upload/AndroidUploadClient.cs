/*
 * Android side of the shared upload client: it turns picked media into content addresses, sizes
 * and streams, and runs uploads on a background thread. Video thumbnails are the first frame,
 * written as a JPEG into the device's image store. That temporary row is remembered by file name
 * in _currentlyUploadingTempFiles until CleanTemporaryFiles deletes it, and when no thumbnail can
 * be made a bundled placeholder drawable stands in. Background uploads run the upload worker
 * directly and pass their outcome callbacks through one static lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Claims;
using System.Threading.Tasks;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.Provider;
using Android.Webkit;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Background;
using Renlaro.Eltaria.Mobile.Droid.Workers;
using AndroidX.Work;
using Newtonsoft.Json;
using Eltaria.DataObject.Media;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.CrossPlugins.Upload;
using static Android.Content.ContentResolver;
using Bitmap = Android.Graphics.Bitmap;
using Exception = System.Exception;
using Stream = System.IO.Stream;
using Uri = Android.Net.Uri;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Upload
{
    public class AndroidUploadClient : UploadClient
    {
        /// <summary>
        /// Maps each temporary thumbnail's file name to the image-store row created for it; entries
        /// are added only by OpenVideoThumbmail and removed only by CleanTemporaryFiles.
        /// </summary>
        private Dictionary<string, Uri> _currentlyUploadingTempFiles = new Dictionary<string, Uri>();

        /// <summary>
        /// Static, so outcome callbacks from uploads started by any instance of this client take
        /// turns.
        /// </summary>
        private static readonly object _outcomes = new object();


        /// <summary>
        /// Runs on a thread-pool task and reports the medium's content address with the height and
        /// width that GetLocalMediaPickerItemFromContentUri returns; no pixels are decoded or
        /// scaled here. Any exception, such as a null item from that lookup, is logged and yields
        /// null.
        /// </summary>
        public override Task<ResizedImage> GetResizedImage(MediaInfos mediaInfos, bool isOpen = false, int maxUploadWidth = 3840, int maxUploadHeight = 2160)
        {
            return Task.Run(() =>
            {
                try
                {
                    Context context = AndroidService.Instance.Context;

                    // Without an application context nothing can be resolved, so the task
                    // completes with null rather than throwing.
                    if (context == null)
                        return null;
                    
                    var uri = mediaInfos.OpenableData as Uri;
                    Stream myStream = null;
                    // A failure to open the stream is only printed; the size lookup below still
                    // runs.
                    try
                    {
                        myStream = context.ContentResolver.OpenOutputStream(uri, "r");
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("----" + e.Message);
                    }
                    LocalMediaPickerItem item = context.GetLocalMediaPickerItemFromContentUri(uri);
                    myStream?.Close();


                    // Height goes before width, the positions where the placeholder path passes
                    // 2160 and 3840.
                    return new ResizedImage(uri, (int)item.Height, (int)item.Width);
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                    return null;
                }
            });

        }

        /// <summary>
        /// Makes a JPEG thumbnail from the video's first frame and then sizes it like an image; on
        /// an exception or an empty frame it points the media at the bundled placeholder drawable
        /// instead. Either way mediaInfos is rewritten in place with a new address, a file name
        /// carrying the temp prefix, and the JPEG type, so whatever reads it afterwards sees the
        /// thumbnail, not the video.
        /// </summary>
        public override Task<ResizedImage> OpenVideoThumbmail(MediaInfos mediaInfos)
        {
            try
            {
                var videoUri = mediaInfos.OpenableData as Uri;

                MediaMetadataRetriever mediaRetriever = new MediaMetadataRetriever();
                mediaRetriever.SetDataSource(AndroidService.Instance.Context, videoUri);

                // Time zero selects the first frame; a null result sends control to the
                // placeholder at the end of the method.
                Bitmap firstFrame = mediaRetriever.GetFrameAtTime(0);
                if (firstFrame != null)
                {
                    var tempImageFilename = EltariaTools.Instance.TempFilePrefix + mediaInfos.Filename;
                    ContentValues contentValues = new ContentValues();
                    contentValues.Put(MediaStore.Images.Media.InterfaceConsts.DisplayName, tempImageFilename);
                    contentValues.Put(MediaStore.Images.Media.InterfaceConsts.MimeType, "image/jpeg");

                    // Inserts a new row, named with the temp prefix, into the external image
                    // collection; the returned address is where the JPEG bytes are written.
                    var imageUri = AndroidService.Instance.Context.ContentResolver.Insert(MediaStore.Images.Media.ExternalContentUri, contentValues);

                    Stream stream = AndroidService.Instance.Context.ContentResolver.OpenOutputStream(imageUri);
                    firstFrame.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);

                    stream.Close();
                    firstFrame.Recycle();
                    firstFrame = null;
                    stream.Dispose();
                    stream = null;

                    mediaInfos.OpenableData = imageUri;
                    mediaInfos.Filename = tempImageFilename;
                    mediaInfos.MimeType = "image/jpeg";
                    // Recorded so CleanTemporaryFiles can later delete this image-store row; a
                    // file name already present makes Add throw, which lands in the catch and
                    // returns the placeholder.
                    _currentlyUploadingTempFiles.Add(tempImageFilename, (Uri)mediaInfos.OpenableData);
                    // The new address goes through GetResizedImage, so the thumbnail's size is
                    // read the same way as a picked photo's.
                    return GetResizedImage(mediaInfos);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                
                // An android.resource address made of the package name plus the drawable id lets
                // the content resolver open the bundled placeholder like any other medium.
                mediaInfos.OpenableData = Android.Net.Uri.Parse("android.resource://" + AndroidService.Instance.Context.PackageName + "/" + Renlaro.Eltaria.Mobile.Droid.Resource.Drawable.temp_video_thumbnail);
                mediaInfos.Filename = EltariaTools.Instance.TempFilePrefix + mediaInfos.Filename;
                mediaInfos.MimeType = "image/jpeg";
                return Task.Run(() =>
                {
                    return new ResizedImage(mediaInfos.OpenableData, 2160, 3840);
                });
            }
            
            // Reached only when the first frame is null; the placeholder is handled the same way
            // as in the catch.
            var tempUri = Android.Net.Uri.Parse("android.resource://" + AndroidService.Instance.Context.PackageName + "/" + Renlaro.Eltaria.Mobile.Droid.Resource.Drawable.temp_video_thumbnail);
            mediaInfos.OpenableData = tempUri;
            mediaInfos.Filename = EltariaTools.Instance.TempFilePrefix + mediaInfos.Filename;
            mediaInfos.MimeType = "image/jpeg";
            return Task.Run(() =>
            {
                return new ResizedImage(tempUri, 2160, 3840);
            });
        }

        /// <summary>
        /// The media is uploaded by the upload worker, off the calling thread: it sends the file to
        /// the blob the prepared upload names, then submits the media; the result, with the
        /// server's media id, goes to successAction, and any failure to failedAction.
        /// </summary>
        protected override void UploadBackgroundImplementation(BaseViewModel vm, UploadRequest request, Action<UploadTaskResult> successAction, Action failedAction, bool isShareable)
        {
            // A medium picked in the gallery has no file path: the worker reads its content address.
            (MediaStyleSdo type, object address, SubmittedMediaDescription mediaDescription) = vm switch
            {
                UploadImageViewModel image => (image.Type, image.MediaInfos?.OpenableData, image.MediaDescription),
                UploadVideoViewModel video => (video.Type, video.MediaInfos?.OpenableData, video.MediaDescription),
                UploadFileViewModel file => (file.Type, null, null),
                _ => (MediaStyleSdo.Ugc, null, null)
            };
            // Built from the prepared request alone; it feeds the worker's preset success result
            // and stands in as the media description when the view model has none.
            var description = new SubmittedMediaDescription
            {
                MediaId = request.MediaId,
                OriginalFileName = request.OriginalFilename,
                TechnicalFileName = request.TechnicalFilename,
                UploadInfos = request.MediaUploadInfos,
                IsShareable = isShareable
            };
            // The medium's own description (its name, size and dimensions) names this upload, as a
            // foreground upload writes it, and a video without one takes this upload's: the post is
            // then submitted with the media's ids.
            if (mediaDescription != null)
            {
                mediaDescription.MediaId = request.MediaId;
                mediaDescription.TechnicalFileName = request.TechnicalFilename;
                mediaDescription.UploadInfos = request.MediaUploadInfos;
                mediaDescription.IsShareable = isShareable;
            }
            else if (vm is UploadVideoViewModel video)
                video.MediaDescription = description;
            var inputData = new Data.Builder()
                .PutString(WorkerConstants.FilePath, request.FilePath ?? address?.ToString())
                .PutString(WorkerConstants.Type, type.ToString())
                .PutString(WorkerConstants.SasKey, request.MediaUploadInfos?.SasKey)
                .PutString(WorkerConstants.Result, JsonConvert.SerializeObject(new UploadTaskResult(true, description)))
                .PutString(WorkerConstants.MediaDescription, JsonConvert.SerializeObject(mediaDescription ?? description))
                .Build();

            Task.Run(() =>
            {
                // The worker is constructed and its DoWork called directly on a thread-pool
                // thread, so this upload is not enqueued with the work manager.
                var result = new UploadWorker(AndroidService.Instance.Context, new WorkerParameters(inputData)).DoWork();
                var resultJson = result.OutputData.GetString(WorkerConstants.Result);
                // The outcomes of parallel uploads are handed on one at a time, as the work
                // manager's observer does on the main thread (the post is finalized once, when the
                // last of its media is in).
                lock (_outcomes)
                {
                    // Success needs both a Success result and a Result entry in the worker's
                    // output; anything else, including a missing entry, is reported through
                    // failedAction.
                    if (result is ListenableWorker.Result.Success && resultJson != null)
                        successAction?.Invoke(JsonConvert.DeserializeObject<UploadTaskResult>(resultJson));
                    else
                        failedAction?.Invoke();
                }
            });
        }

        /// <summary>
        /// A content address is read through the content resolver, anything else as a file path.
        /// </summary>
        public static Stream GetStreamFromMedia(string path)
        {
            // The prefix test ignores case; a null path falls through to File.OpenRead, which
            // throws.
            if (path != null && path.StartsWith("content://", StringComparison.OrdinalIgnoreCase))
                return AndroidService.Instance.Context.ContentResolver.OpenInputStream(Uri.Parse(path));
            return File.OpenRead(path);
        }

        protected override Task<string> GetExtension(MediaInfos mediaInfos)
        {
            // Returns the extension already stored on the media, without inspecting the content.
            return Task.FromResult(mediaInfos.Extension);
        }

        /// <summary>
        /// Chooses by runtime type: a Bitmap is compressed to an in-memory JPEG at full quality, a
        /// content address is opened through the content resolver, a Stream is handed back as it
        /// is, and any other object yields null.
        /// </summary>
        public override Task<Stream> GetStream(object media)
        {
            return Task.Run(async () =>
            {
                if (media is Bitmap mediaAsBitamp)
                {
                    MemoryStream stream = new MemoryStream();
                    await mediaAsBitamp.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, stream);
                    // Rewound after compression, otherwise a reader would start at the end and see
                    // no bytes.
                    stream.Seek(0, SeekOrigin.Begin);
                    return stream;
                }
                else if (media is Uri mediaAsUri)
                {
                    return AndroidService.Instance.Context.ContentResolver.OpenInputStream(mediaAsUri);
                }
                else if (media is Stream mediaAsStream)
                {
                    return mediaAsStream;
                }
                else
                {
                    return null;
                }
            });
        }

        /// <summary>
        /// isFromCamera picks the EXIF reading over the image-store orientation column.
        /// </summary>
        private int GetRotation(Context context, Uri imageUri, bool isFromCamera)
        {
            int rotation;
            if (isFromCamera)
            {
                rotation = GetRotationFromCamera(context, imageUri);
            }
            else
            {
                rotation = GetRotationFromGallery(context, imageUri);
            }

            return rotation;
        }

        /// <summary>
        /// Reads the EXIF orientation tag and maps only the three pure rotations to degrees;
        /// normal, mirrored or transposed values, a missing tag and any exception all give 0.
        /// </summary>
        private static int GetRotationFromCamera(Context context, Uri imageFile)
        {
            int rotate = 0;
            try
            {
                context.ContentResolver.NotifyChange(imageFile, null);
                using (var stream = context.ContentResolver.OpenInputStream(imageFile))
                {
                    var orientation = new ExifInterface(stream).GetAttributeInt(ExifInterface.TagOrientation, (int)Orientation.Normal);

                    switch (orientation)
                    {
                        case (int)Orientation.Rotate90:
                            rotate = 90;
                            break;
                        case (int)Orientation.Rotate180:
                            rotate = 180;
                            break;
                        case (int)Orientation.Rotate270:
                            rotate = 270;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            return rotate;
        }


        /// <summary>
        /// Reads the orientation column of the address's first row; no cursor, no row or an
        /// exception leaves 0, and the cursor is closed in every case.
        /// </summary>
        public static int GetRotationFromGallery(Context context, Uri imageUri)
        {
            int result = 0;
            string[] columns = { Android.Provider.MediaStore.Images.ImageColumns.Orientation };
            ICursor cursor = null;

            try
            {

                cursor = context.ContentResolver.Query(imageUri, columns, null, null, null);
                if (cursor != null && cursor.MoveToFirst())
                {
                    int orientationColumnIndex = cursor.GetColumnIndex(columns[0]);
                    result = cursor.GetInt(orientationColumnIndex);
                }

            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
            finally
            {
                cursor?.Close();
            }

            return result;
        }

        /// <summary>
        /// Returns the same bitmap when rotation is 0; otherwise it returns a rotated, filtered
        /// copy and recycles the source, so the caller must not touch bm afterwards. A 4000 by 3000
        /// bitmap rotated 90 comes back 3000 by 4000.
        /// </summary>
        private static Bitmap Rotate(Bitmap bm, int rotation)
        {
            if (rotation != 0)
            {
                Android.Graphics.Matrix matrix = new Android.Graphics.Matrix();
                matrix.PostRotate(rotation);
                Bitmap rotatedBitmap = Bitmap.CreateBitmap(bm, 0, 0, bm.Width, bm.Height,
                    matrix, true);
                bm.Recycle();
                bm.Dispose();
                bm = null;
                return rotatedBitmap;
            }
            return bm;
        }

        /// <summary>
        /// Deletes the image-store row that OpenVideoThumbmail recorded under this file name and
        /// forgets the entry; names it never recorded are ignored.
        /// </summary>
        public override async Task CleanTemporaryFiles(string filename)
        {
            await
            Task.Run(() =>
            {
                if (_currentlyUploadingTempFiles.TryGetValue(filename, out var uri))
                {
                    AndroidService.Instance.Context.ContentResolver.Delete(uri, null, null);
                    _currentlyUploadingTempFiles.Remove(filename);
                }
            });
        }
    }
}
