using System;
using System.IO;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;

namespace Eltaria.Mobile.Common.Models.Upload
{
    /// <summary>
    /// One media to upload: what it is sent from (an open stream, or a file path for an upload
    /// run in the background), where it goes, and what it is for. A chat upload carries the
    /// acknowledgment id of its message, to report its progress.
    /// </summary>
    public class UploadRequest
    {
        public UploadRequest(MediaUploadInfos mediaUploadInfos, Stream stream, string fileType, Guid mediaId, string technicalFilename,
            string originalFilename, string mimeType, UploadType uploadType, Guid? chatMessageAcknowledgmentId = null)
            : this(mediaUploadInfos, fileType, mediaId, technicalFilename, originalFilename, mimeType, uploadType, chatMessageAcknowledgmentId)
        {
            Stream = stream;
        }

        public UploadRequest(MediaUploadInfos mediaUploadInfos, string filePath, string fileType, Guid mediaId, string technicalFilename,
            string originalFilename, string mimeType, UploadType uploadType, Guid? chatMessageAcknowledgmentId = null)
            : this(mediaUploadInfos, fileType, mediaId, technicalFilename, originalFilename, mimeType, uploadType, chatMessageAcknowledgmentId)
        {
            FilePath = filePath;
        }

        private UploadRequest(MediaUploadInfos mediaUploadInfos, string fileType, Guid mediaId, string technicalFilename,
            string originalFilename, string mimeType, UploadType uploadType, Guid? chatMessageAcknowledgmentId)
        {
            MediaUploadInfos = mediaUploadInfos;
            FileType = fileType;
            MediaId = mediaId;
            TechnicalFilename = technicalFilename;
            OriginalFilename = originalFilename;
            MimeType = mimeType;
            UploadType = uploadType;
            ChatMessageAcknowledgmentId = chatMessageAcknowledgmentId;
        }

        public MediaUploadInfos MediaUploadInfos { get; set; }

        public Stream Stream { get; set; }

        public string FilePath { get; set; }

        public string FileType { get; set; }

        public Guid MediaId { get; set; }

        public string TechnicalFilename { get; set; }

        public string OriginalFilename { get; set; }

        public string MimeType { get; set; }

        public UploadType UploadType { get; set; }

        public Guid? ChatMessageAcknowledgmentId { get; set; }
    }
}
