/*
 * Uploads images, media and files to blob storage in two phases. PrepareUploadAsync first gets
 * upload infos and a SAS key from the media service under a fresh media id. UploadStreamFromBlob
 * then sends the stream as staged blocks and commits them. Each public entry point gets its stream
 * and extension in its own way and overlaps stream acquisition with preparation; when preparation
 * yields null, the stream is disposed and null is returned. Subclasses supply resizing, streams,
 * extensions, temp-file cleanup and the background path, where PrepareBackgroundUpload must store
 * its data on the view model before UploadMediaFromBackgroundAsync reads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using Azure.Storage.Blobs.Specialized;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Models.Users.Chat;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Attributes;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Messenging.Comments;
using Eltaria.Mobile.Core.Messenging.PostUpdate;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Medias;
using Eltaria.Mobile.Core.Services.PostComments;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Utils;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Eltaria.Mobile.Core.CrossPlugins.Upload
{
    public abstract class UploadClient
    {
        #region Methods

        #region Utils

        /// <summary>
        /// OpenAndUploadImage passes its bounds through to this method and uploads the stream of
        /// the returned Image, not the original media.
        /// </summary>
        public abstract Task<ResizedImage> GetResizedImage(MediaInfos mediaInfos, bool isOpen = false, int maxUploadWidth = 3840, int maxUploadHeight = 2160);
        public abstract Task<ResizedImage> OpenVideoThumbmail(MediaInfos mediaInfos);

        protected abstract Task<string> GetExtension(MediaInfos mediaInfos);

        /// <summary>
        /// Turns a platform media object, or FileInfos.DataStream, into the stream that gets
        /// uploaded. The upload paths here dispose that stream once they are done with it.
        /// </summary>
        public abstract Task<Stream> GetStream(object media);

        /// <summary>
        /// Called with the original file name after every blob upload attempt and after every
        /// discarded preparation.
        /// </summary>
        public abstract Task CleanTemporaryFiles(string filename);

        #endregion

        #region Upload

        /// <summary>
        /// Resizes the image and resolves the extension in parallel, then returns at once. The
        /// result pairs the resized image with a still-running chain that prepares the upload,
        /// opens the resized stream and uploads it. The chain's value is the upload result, or null
        /// when preparation returned null.
        /// </summary>
        public async Task<UploadTask> OpenAndUploadImage(CancellationToken ct, MediaInfos mediaInfos, UploadType uploadType, Guid? acknowledgmentId = null, int maxUploadWidth = 3840, int maxUploadHeight = 2160)
        {
            var resizeImageTask = GetResizedImage(mediaInfos, maxUploadWidth: maxUploadWidth, maxUploadHeight: maxUploadHeight);
            var getExtensionTask = GetExtension(mediaInfos);

            await Task.WhenAll(resizeImageTask, getExtensionTask);

            // Each continuation runs only when the step before it succeeded, so a fault or
            // cancellation in PrepareUploadAsync leaves the whole chain canceled. The second step
            // waits on the stream task and the upload task through Result.
            var prepareUploadTask = PrepareUploadAsync(getExtensionTask.Result, ct)
                .ContinueWith(t => (InitialResult: t.Result, NextTask: GetStream(resizeImageTask.Result.Image)),
                    TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled)
                .ContinueWith(t => t.Result.InitialResult == null ? DiscardStreamAsync(t.Result.NextTask.Result, mediaInfos.Filename).Result : UploadStreamFromBlob(new UploadRequest(t.Result.InitialResult.MediaUploadInfos, t.Result.NextTask.Result, t.Result.InitialResult.FileType,
                        t.Result.InitialResult.MediaId, t.Result.InitialResult.TechnicalFilename, mediaInfos.Filename, mediaInfos.MimeType, uploadType, acknowledgmentId), ct).Result,
                    TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled);

            // resizeImageTask has already finished at the WhenAll above, so reading Result here
            // does not wait.
            return new UploadTask(prepareUploadTask, resizeImageTask.Result);
        }

        public async Task<UploadTaskResult> UploadMediaAsync(CancellationToken ct, object media, BaseViewModel vm, MediaInfos mediaInfos, UploadType type)
        {
            var getStreamTask = GetStream(media);
            var getExtensionTask = GetExtension(mediaInfos);
            // The stream task is started before the extension is awaited, so opening the stream
            // overlaps extension lookup and upload preparation.
            var prepareUploadTask = PrepareUploadAsync(await getExtensionTask, ct);

            await Task.WhenAll(getStreamTask, prepareUploadTask);

            // A null prepare result means the service gave no usable upload infos or SAS key. The
            // stream is disposed and null is returned instead of uploading.
            if (prepareUploadTask.Result == null)
                return await DiscardStreamAsync(getStreamTask.Result, mediaInfos.Filename);

            return await UploadStreamFromBlob(new UploadRequest(prepareUploadTask.Result.MediaUploadInfos, getStreamTask.Result, prepareUploadTask.Result.FileType,
                prepareUploadTask.Result.MediaId, prepareUploadTask.Result.TechnicalFilename, mediaInfos.Filename, mediaInfos.MimeType, type), ct);
        }

        /// <summary>
        /// acknowledgmentId is forwarded in the request so chat progress messages can be tied to
        /// one message.
        /// </summary>
        public async Task<UploadTaskResult> UploadFileAsync(CancellationToken ct, FileInfos fileInfos, UploadType type, Guid acknowledgmentId)
        {
            var getStreamTask = GetStream(fileInfos.DataStream);
            // Uses the extension stored on FileInfos rather than GetExtension. That value is
            // appended as-is to the technical file name.
            var prepareUploadTask = PrepareUploadAsync(fileInfos.Extension, ct);

            await Task.WhenAll(getStreamTask, prepareUploadTask);

            if (prepareUploadTask.Result == null)
                return await DiscardStreamAsync(getStreamTask.Result, fileInfos.Filename);

            return await UploadStreamFromBlob(new UploadRequest(prepareUploadTask.Result.MediaUploadInfos, getStreamTask.Result, prepareUploadTask.Result.FileType, prepareUploadTask.Result.MediaId,
                prepareUploadTask.Result.TechnicalFilename, fileInfos.Filename, fileInfos.MimeType, type, acknowledgmentId), ct);
        }

        /// <summary>
        /// Runs only the prepare phase and stores its metadata on media for a later
        /// UploadMediaFromBackgroundAsync call. A null mediaInfos returns without touching media.
        /// </summary>
        public async Task PrepareBackgroundUpload(CancellationToken ct, IUploadableMedia media, MediaInfos mediaInfos, Action failedAction)
        {
            if (mediaInfos == null)
                return;

            var extension = await GetExtension(mediaInfos);

            Func<Task<UploadMetadatas>> prepUploadFunc = async () => await PrepareUploadAsync(extension, ct);

            Console.WriteLine($"UGC - Prepare media upload started");

            // Runs through the client held by XService.Instance rather than this instance, so that
            // object's DoTaskInBackground decides how preparation runs and when failedAction is
            // used.
            var prepareUploadDatas = await XService.Instance.UploadClient.DoTaskInBackground(prepUploadFunc, failedAction);

            Console.WriteLine($"UGC - Prepare media upload ended");

            // Can store null when preparation failed; a later UploadMediaFromBackgroundAsync then
            // calls failedAction.
            media.PrepareUploadDatas = prepareUploadDatas;
        }

        /// <summary>
        /// Starts the platform background upload from a file name plus the data stored by
        /// PrepareBackgroundUpload, and returns a completed task at once. Outcomes arrive only
        /// through successAction or failedAction.
        /// </summary>
        public Task UploadMediaFromBackgroundAsync(BaseViewModel vm, MediaInfos mediaInfos, UploadType type, Action<UploadTaskResult> successAction, Action failedAction, bool isShareable)
        {
            // A view model that is not IUploadableMedia is skipped with neither callback invoked.
            if (vm is not IUploadableMedia)
                return Task.CompletedTask;

            var imageVm = vm as IUploadableMedia;

            // The background path uploads from a file name, not a stream. When Path is empty and
            // OpenableData is a string, that string is used instead.
            var filename = mediaInfos.Path;

            if (string.IsNullOrEmpty(filename) && mediaInfos.OpenableData is string)
            {
                filename = mediaInfos.OpenableData as string;
            }
            
            var prepareUploadDatas = imageVm.PrepareUploadDatas;

            // Missing prepare data, whether from a skipped or a failed PrepareBackgroundUpload, is
            // reported through failedAction.
            if (prepareUploadDatas == null)
            {
                failedAction.Invoke();
                return Task.CompletedTask;
            }

            UploadBackgroundImplementation(vm, new UploadRequest(prepareUploadDatas.MediaUploadInfos, filename, prepareUploadDatas.FileType,
                prepareUploadDatas.MediaId, prepareUploadDatas.TechnicalFilename, mediaInfos.Filename, mediaInfos.MimeType, type),
                successAction, failedAction, isShareable);

            return Task.CompletedTask;
        }

        protected abstract void UploadBackgroundImplementation(BaseViewModel vm, UploadRequest request, Action<UploadTaskResult> successAction, Action failedAction, bool isShareable);


        /// <summary>
        /// The base version runs func inline and never uses failedAction. Subclasses can override
        /// it to run the work elsewhere.
        /// </summary>
        public virtual async Task<T> DoTaskInBackground<T>(Func<Task<T>> func, Action failedAction)
        {
            return await func.Invoke();
        }

        /// <summary>
        /// Starts func and returns a completed task without waiting for the task func returns.
        /// </summary>
        public virtual Task DoTaskInBackground(Func<Task> func, Action failedAction)
        {
            func.Invoke();

            return Task.CompletedTask;
        }

        /// <summary>
        /// The base version does nothing, like the notification and cache hooks further down.
        /// </summary>
        public virtual Task CancelUploadTasks()
        {
            return Task.CompletedTask;
        }

        #endregion

        #region Notifications

        public virtual Task SendLocalUgcNotification(string contentTitle, string message, UploadImageViewModel imageVm)
        {
            return Task.CompletedTask;
        }

        #endregion

        #region Utils

        /// <summary>
        /// Creates a fresh media id, then asks the media service for new upload infos and for a SAS
        /// key. Each call is wrapped in the retry helper and run on the thread pool.
        /// </summary>
        private async Task<UploadMetadatas> PrepareUploadAsync(string fileType, CancellationToken ct)
        {
            var mediaId = Guid.NewGuid();
            // fileType is appended as-is, so ".png" yields the Guid followed by .png. Any dot must
            // already be part of fileType.
            var technicalFilename = $@"{mediaId}{fileType}";

            var uploadInfos = await Task.Run(() => Services.Resilience.RetryPolicyHelper.GetStandardWithFallback<NewUploadInfosResponse>(nbRetries: 3, delayBetweenRetries: 5).ExecuteAsync(() => MediaService.Instance.GetNewUploadInfosAsync(ct))).ConfigureAwait(false);

            // A null, unsuccessful or empty response ends preparation with null, which every
            // caller treats as a signal to discard the stream.
            if (uploadInfos == null || !uploadInfos.Success || uploadInfos.UploadInfos == null)
                return null;

            // The blob endpoint is the container endpoint plus the technical file name. It is set
            // before the SAS key request, which receives these same upload infos.
            uploadInfos.UploadInfos.MediaEndpoint = $@"{uploadInfos.UploadInfos.ContainerEndpoint}/{technicalFilename}";

            var sasKeyReq = await Task.Run(() =>  Services.Resilience.RetryPolicyHelper.GetStandardWithFallback<SasKeyResponse>(nbRetries: 3, delayBetweenRetries: 5).ExecuteAsync(() => MediaService.Instance.GetSasKeyAsync(uploadInfos.UploadInfos))).ConfigureAwait(false);

            if (sasKeyReq == null || !sasKeyReq.Success || sasKeyReq.UploadInfos == null)
                return null;

            Console.WriteLine($"UGC - Prepare upload done");

            // The metadata carries the infos from the SAS key response, not the first response;
            // UploadStreamFromBlob parses their SasKey as the blob URI.
            return new UploadMetadatas(sasKeyReq.UploadInfos, fileType, technicalFilename, mediaId);
        }

        /// <summary>
        /// Reads the request stream chunk by chunk, stages each chunk as a numbered block, commits
        /// the block list and returns a success result with the media description. Any exception is
        /// logged and rethrown. The finally block disposes a leftover stream and cleans temporary
        /// files on every exit.
        /// </summary>
        private async Task<UploadTaskResult> UploadStreamFromBlob(UploadRequest uploadRequest, CancellationToken ct)
        {
            try
            {
                try
                {
                    // Returning null here still passes through finally, so temporary files are
                    // cleaned.
                    if (uploadRequest.Stream == null)
                        return null;

                    var blockCount = 0;
                    var blocksIds = new List<string>();
                    // One buffer is reused for every read. Block sizes follow bytesRead, which can
                    // fall below 128,000 on any read, not only the last.
                    var chunk = new byte[128_000];
                    int bytesRead;

                    // The SasKey string is parsed as the full blob URI.
                    var blob = new BlockBlobClient(new Uri(uploadRequest.MediaUploadInfos.SasKey));

                    while ((bytesRead = await uploadRequest.Stream.ReadAsync(chunk, 0, chunk.Length)) > 0)
                    {
                        // Checked after each read, before staging. A cancel throws
                        // OperationCanceledException, which is logged and rethrown, and finally
                        // still disposes the stream and cleans up.
                        ct.ThrowIfCancellationRequested();

                        // "d4" zero-pads the counter, so blocks are named 0000, 0001, 0002 and so
                        // on. blocksIds keeps them in read order for the commit.
                        var blockId = blockCount.ToString("d4");
                        blocksIds.Add(blockId);
                        blockCount++;

                        // The MemoryStream wraps the shared chunk buffer, so each block must be
                        // fully staged before the next ReadAsync overwrites it; the await ensures
                        // that.
                        using (var memoryStream = new MemoryStream(chunk, 0, bytesRead))
                        {
                            await PutBlockFromChunkAsync(new ChunkedBlobBlock
                            {
                                BlockId = blockId,
                                Stream = memoryStream
                            }, blob, uploadRequest, ct).ConfigureAwait(false);
                        }
                    }

                    // Staged blocks become part of the blob only on commit, in the order of
                    // blocksIds, so this runs after the last block is staged.
                    await Task.Run(() => Services.Resilience.RetryPolicyHelper.GetStandard(nbRetries: 3, delayBetweenRetries: 5).ExecuteAsync(() => blob.CommitBlockListAsync(blocksIds))).ConfigureAwait(false);

                    // Disposed and cleared on success so the finally block does not dispose the
                    // stream again.
                    uploadRequest.Stream.Dispose();
                    uploadRequest.Stream = null;

                    var description = new SubmittedMediaDescription()
                    {
                        MediaId = uploadRequest.MediaId,
                        OriginalFileName = uploadRequest.OriginalFilename,
                        TechnicalFileName = uploadRequest.TechnicalFilename,
                        UploadInfos = uploadRequest.MediaUploadInfos
                    };

                    return new UploadTaskResult(true, description);
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException("UploadStreamFromBlob", ex);
                    throw;
                }
            }
            finally
            {
                // A stream is still set here only when an exception ended the upload early.
                if (uploadRequest.Stream != null)
                {
                    uploadRequest.Stream.Dispose();
                    uploadRequest.Stream = null;
                }

                // Runs after success, after a null stream and after failure alike, using the
                // original file name rather than the technical one.
                await CleanTemporaryFiles(uploadRequest.OriginalFilename);
            }
        }

        /// <summary>
        /// Stages one block with retries, then publishes a progress message sized to that block's
        /// length, picked by upload type. Errors are logged and rethrown, which stops the upload
        /// loop.
        /// </summary>
        private async Task PutBlockFromChunkAsync(ChunkedBlobBlock block, BlockBlobClient blob, UploadRequest uploadRequest, CancellationToken ct)
        {
            try
            {
                // Position is reset inside the retried lambda, so each attempt sends the block
                // from its start even if a failed attempt read part of it.
                await Task.Run(() => Services.Resilience.RetryPolicyHelper.GetStandard(nbRetries: 3, delayBetweenRetries: 5).ExecuteAsync(() => { block.Stream.Position = 0; return blob.StageBlockAsync(block.BlockId, block.Stream); })).ConfigureAwait(false);

                // Chat progress needs an acknowledgment id. Chat without one, and any type other
                // than these three, publishes nothing.
                if (uploadRequest.UploadType == UploadType.Ugc)
                {
                    EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, new UploadProgressViewModel(block.Stream.Length)));
                }
                else if (uploadRequest.UploadType == UploadType.Chat && uploadRequest.ChatMessageAcknowledgmentId != null)
                {
                    EltariaMvxMessenger.Instance.Publish(new ChatUploadProgressMessage(this, block.Stream.Length, uploadRequest.ChatMessageAcknowledgmentId.Value));
                }
                else if (uploadRequest.UploadType == UploadType.Comment)
                {
                    EltariaMvxMessenger.Instance.Publish(new ReportCommentCreationProgressMessage(this, new CommentUploadProgressViewModel(block.Stream.Length)));
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException("PutBlockFromChunkAsync", ex);
                throw;
            }
        }

        /// <summary>
        /// Disposes a stream whose upload could not be prepared and cleans its temporary files.
        /// </summary>
        private async Task<UploadTaskResult> DiscardStreamAsync(Stream stream, string originalFilename)
        {
            // Returns null, matching the result UploadStreamFromBlob gives for a null stream.
            stream?.Dispose();
            await CleanTemporaryFiles(originalFilename);
            return null;
        }

        /// <summary>
        /// The base version returns the list unchanged. Like the cache hooks below, it is virtual
        /// so platform subclasses can replace it.
        /// </summary>
        public virtual Task<List<PublishUgcMessage>> MakeUGCMessagesCacheCompatible(List<PublishUgcMessage> message)
        {
            return Task.FromResult(message);
        }

        public virtual Task<PublishUgcMessage> ResetUGCMessageFromCache(PublishUgcMessage message)
        {
            return Task.FromResult(message);
        }

        public virtual Task ClearFailedDocumentFolderDatasFromCache()
        {
            return Task.CompletedTask;
        }

        public virtual Task ClearUgcFailedImageFromCache(UploadImageViewModel imageViewModel)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns true by default without touching the view model or the request.
        /// </summary>
        public virtual bool UpdateMediaFilePaths(UploadImageViewModel vm, UploadRequest request = null)
        {
            return true;
        }

        #endregion

        #region ChunkedBlobBlock

        /// <summary>
        /// Pairs a block id with the memory stream holding that block's bytes, for
        /// PutBlockFromChunkAsync.
        /// </summary>
        private class ChunkedBlobBlock
        {
            public string BlockId { get; set; }

            public Stream Stream { get; set; }
        }

        #endregion

        #endregion
    }
}
