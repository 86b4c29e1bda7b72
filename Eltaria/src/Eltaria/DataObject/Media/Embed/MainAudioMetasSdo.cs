/*
 * Holds technical metadata of a main audio file (duration, byte size, MIME type) with value
 * equality, copying, size conversions in binary units and an Instagram size check.
 */
namespace Eltaria.DataObject.Media.Embed
{
    using System;
    using Eltaria.DataObject.Post.PostSoc.Media;

    public class MainAudioMetasSdo : ICloneable
    {
        public MainAudioMetasSdo()
        {
        }

        #region Vidéo Metas

        /// <summary>
        /// En seconde
        /// </summary>
        public TimeSpan? Duration { get; set; }

        /// <summary>
        /// Taille du fichier original
        /// </summary>
        public long FileSize { get; set; }

        public string MimeType { get; set; }

        #endregion Vidéo Metas

        /// <summary>
        /// Equal only when duration, size and MIME type all match; null or any other type gives
        /// false.
        /// </summary>
        public override bool Equals(object o)
        {
            MainAudioMetasSdo other = o as MainAudioMetasSdo;
            if (other == null)
            {
                return false;
            }
            return (this.Duration == other.Duration &&
                this.FileSize == other.FileSize &&
                this.MimeType == other.MimeType);
        }

        public object Clone()
        {
            return new MainAudioMetasSdo
            {
                Duration = this.Duration,
                FileSize = this.FileSize,
                MimeType = this.MimeType
            };
        }

        /// <summary>
        /// Integer division truncates at each step: 1,572,864 bytes gives 1536 Ko, then 1 Mo.
        /// </summary>
        public long GetFileSizeKo()
        {
            return this.FileSize / 1024;
        }

        public long GetFileSizeMo()
        {
            return this.GetFileSizeKo() / 1024;
        }

        public long GetFileSizeGo()
        {
            return this.GetFileSizeMo() / 1024;
        }

        /// <summary>
        /// Because GetFileSizeMo truncates, the cut-off falls at 651 Mo: a file under 682,622,976
        /// bytes still returns true.
        /// </summary>
        public bool CanBeSharedToInstagramFromMobile()
        {
            //facebook accept fichie 1000mo et 4k upload encoding avec fichier jusqua 1.4go de https://4kupload.com/get-support-instagram-native-sharing
            //d'après le test sur instagram la limite pour accepter la vidéo est de 650mo

            if (this.GetFileSizeMo() > 650)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies size and MIME type from the chosen binary; Duration keeps its current value.
        /// </summary>
        public void UpdateFromBestQualityBinary(MediaVideoNativeSharingInfosSdo infos)
        {
            this.FileSize = infos.FileSize;

            this.MimeType = infos.MimeType;
        }
    }
}
