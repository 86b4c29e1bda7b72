using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;

namespace Eltaria.Mobile.Common.Models.Upload
{
    /// <summary>
    /// Where a media will be uploaded: the storage address with its access key, the file type,
    /// the name it gets in storage and the media id it will have.
    /// </summary>
    public class UploadMetadatas
    {
        public UploadMetadatas(MediaUploadInfos mediaUploadInfos, string fileType, string technicalFilename, Guid mediaId)
        {
            MediaUploadInfos = mediaUploadInfos;
            FileType = fileType;
            TechnicalFilename = technicalFilename;
            MediaId = mediaId;
        }

        public MediaUploadInfos MediaUploadInfos { get; set; }

        public string FileType { get; set; }

        public string TechnicalFilename { get; set; }

        public Guid MediaId { get; set; }
    }
}
