/*
 * Runs a media upload as an AndroidX background job. DoWork reads the file path, media type,
 * result JSON, media description and the blob URI stored under SasKey from the worker's input
 * data. It uploads the file to Azure Blob Storage, then asks MediaService to finalize the
 * submission under a retry policy. For video thumbnails, a frame is grabbed from the video and
 * encoded as PNG before the upload. Success output carries the updated result JSON plus the
 * media's short id and URL, while failure output carries the input result JSON unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using AndroidX.Work;
using Azure;
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using Azure.Storage.Blobs.Specialized;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Background;
using Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Upload;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Shared.NotificationBuilders;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using Polly;
using Eltaria.DataObject.Media;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Services.Background;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Medias;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Upload;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using Context = Android.Content.Context;
using Stream = System.IO.Stream;

namespace Renlaro.Eltaria.Mobile.Droid.Workers
{
    public class UploadWorker : Worker
    {
        public UploadWorker(Context context, WorkerParameters workerParams) : base(context, workerParams)
        {
        }

        public override ListenableWorker.Result DoWork()
        {
            // Declared before the try so the catch can log it; if parsing fails or has not
            // happened yet, it keeps the enum default.
            MediaStyleSdo type = default;
            try
            {
                var path = InputData.GetString(WorkerConstants.FilePath);
                // A missing or unparseable type skips the upload and falls through to the failure
                // result.
                if (Enum.TryParse(InputData.GetString(WorkerConstants.Type), out type))
                {
                    Stream source;
                    if (type == MediaStyleSdo.VideoThumbnail)
                    {
                        var metaRetriever = new MediaMetadataRetriever();
                        metaRetriever.SetDataSource(AndroidService.Instance.Context, Android.Net.Uri.Parse(path));
                        // A negative time asks Android for a representative frame rather than the
                        // frame at a specific timestamp.
                        var image = metaRetriever.GetFrameAtTime(-1);
                        source = new MemoryStream();
                        // PNG is lossless, so Android ignores the quality argument of 0.
                        image.Compress(Bitmap.CompressFormat.Png, 0, source);
                        image.Dispose();
                        image = null;
                        // Compress leaves the position at the end of the stream, so it is rewound
                        // to let the upload read the PNG from its first byte.
                        source.Position = 0;
                    }
                    else
                    {
                        source = AndroidUploadClient.GetStreamFromMedia(path);
                    }

                    // The whole stream is sent before any finalize call. A null response skips
                    // finalizing and returns failure.
                    var response = SendFile(source);
                    source.Close();
                    if (response != null)
                    {
                        var jsonResult = InputData.GetString(WorkerConstants.Result);
                        var result = JsonConvert.DeserializeObject<UploadTaskResult>(jsonResult);
                        var objectMediadescription =
                            JsonConvert.DeserializeObject<SubmittedMediaDescription>(InputData.GetString(WorkerConstants
                                .MediaDescription));
                        // If no media description was passed in, the one inside the upload result
                        // is used. Either way, the media id, file name, upload infos and shareable
                        // flag are copied over from the result.
                        objectMediadescription ??= result.MediaDescription;
                        objectMediadescription.TechnicalFileName = result.MediaDescription.TechnicalFileName;
                        objectMediadescription.MediaId = result.MediaDescription.MediaId;
                        objectMediadescription.UploadInfos = result.MediaDescription.UploadInfos;
                        objectMediadescription.IsShareable = result.MediaDescription.IsShareable;
                        // DoWork is synchronous, so the async finalize call is wrapped in the
                        // retry policy and waited on. A null or unsuccessful response leads to the
                        // failure result.
                        var taskResult = RetryPolicyHelper.GetStandardWithFallback<FinalizeMediaSubmissionResponse>(3, 5)
                            .ExecuteAsync(() => MediaService.Instance.FinalizeMediaSubmissionAsync(objectMediadescription));
                        taskResult.Wait();
                        var finalizeResponse = taskResult.Result;

                        if (finalizeResponse != null && finalizeResponse.Success)
                        {
                            // The finalized media id replaces the one from the upload result
                            // before the result is serialized into the output.
                            result.MediaDescription.MediaId = finalizeResponse.Media.Id;
                            jsonResult = JsonConvert.SerializeObject(result);
                            return ListenableWorker.Result.InvokeSuccess(new Data.Builder()
                                .PutString(WorkerConstants.Result, jsonResult)
                                .PutString(WorkerConstants.ShortId, finalizeResponse.Media.Short)
                                .PutString(WorkerConstants.MediaUrl, finalizeResponse.MediaUrl)
                                .Build());
                        }
                    }
                }

                return InvokeFailure();
            }
            catch (System.Exception e)
            {
                // Exceptions from any step, including the upload and the awaited finalize, are
                // logged with the media type and turned into the same failure result.
                AppLogger.Instance.TrackException(e,
                    new Dictionary<string, string> { { "mediaType", type.ToString() } });
                return InvokeFailure();
            }
        }

        public override ForegroundInfo ForegroundInfo
        {
            get
            {
                // From API 31 on, the base implementation is used.
                if ((int)Build.VERSION.SdkInt >= 31)
                {
                    return base.ForegroundInfo;
                }
                else
                {
                    string action = Intent.ActionView;

                    // The tick count makes the deep-link URI differ on each call.
                    var notificationTime = $"eltaria://eltariapush/{DateTime.Now.Ticks}";
                    var intent = new Intent(action, Android.Net.Uri.Parse(notificationTime));
                    var pendingIntent = PendingIntent.GetActivity(AndroidService.Instance.Context, 0, intent,
                        PendingIntentFlags.OneShot | PendingIntentFlags.Immutable);
                    // The same id is given both to the notification builder and to ForegroundInfo.
                    var id = "Worker".GetHashCode();
                    var notificationReceiver = new Renlaro.Eltaria.Mobile.Droid.Shared.NotificationBuilders.DefaultNotificationBuilder();
                    var notification = notificationReceiver.Build(
                        NotificationManager.FromContext(AndroidService.Instance.Context),
                        AndroidService.Instance.Context,
                        id,
                        "Eltaria", global::Eltaria.Mobile.EmbeddedResources.Ugc.TxtUploadStarted,
                        ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor(), pendingIntent,
                        new ExternalActivationUtils.ToastInfo(), null);
                    return new ForegroundInfo(id, notification);
                }
            }
        }

        private ListenableWorker.Result InvokeFailure()
        {
            // Failure output echoes the input result JSON, so whoever observes the work still
            // receives it.
            var jsonResult = InputData.GetString(WorkerConstants.Result);
            return ListenableWorker.Result.InvokeFailure(new Data.Builder()
                .PutString(WorkerConstants.Result, jsonResult)
                .Build());
        }

        private Response<BlobContentInfo> SendFile(Stream stream)
        {
            var uploadSas = InputData.GetString(WorkerConstants.SasKey);
            // Each request sends at most 4 MiB, and a stream that fits within the initial 4 MiB is
            // uploaded in a single request.
            var client = new BlockBlobClient(new Uri(uploadSas));
            var blobUploadOptions = new BlobUploadOptions
            {
                ProgressHandler = new ProgressHandler(),
                TransferOptions = new Azure.Storage.StorageTransferOptions
                {
                    MaximumTransferSize = 4 * 1024 * 1024,
                    InitialTransferSize = 4 * 1024 * 1024,
                },
            };
            return client.Upload(stream, blobUploadOptions);
        }

        public class ProgressHandler : Java.Lang.Object, System.IProgress<long>
        {
            /// <summary>
            /// Running total of bytes already reported. It starts at 0 for each upload because
            /// SendFile creates a new handler every time.
            /// </summary>
            long _byteSent = 0;

            public void Report(long value)
            {
                // Repeated totals are ignored, so no zero-byte progress message goes out.
                if (value == _byteSent)
                {
                    return;
                }
                // Each value is treated as a running total, so the message carries only the bytes
                // added since the last report. For example, totals of 4194304 then 8388608 give
                // two messages of 4194304 bytes each.
                var uploadProgress = new UploadProgressViewModel(value - _byteSent);
                UgcService.Instance.UploadProgressViewModel = uploadProgress;
                EltariaMvxMessenger.Instance.Publish(
                    new ReportUgcCreationProgressMessage(this, uploadProgress));
                _byteSent = value;
            }
        }
    }
}
