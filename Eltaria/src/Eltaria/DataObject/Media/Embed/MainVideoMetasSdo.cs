/*
 * Holds technical metadata of a main video file (duration, frame size, byte size, MIME type and
 * frame rate) with value equality over all six fields, copying, size conversions in binary units
 * and an Instagram size check.
 */
namespace Eltaria.DataObject.Media.Embed
{
    using System;
    using Post.PostSoc.Media;

    public class MainVideoMetasSdo : ICloneable
    {
        public MainVideoMetasSdo()
        {
        }

        #region Vidéo Metas

        /// <summary>
        /// En seconde
        /// </summary>
        public TimeSpan? Duration { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        /// <summary>
        /// Taille du fichier
        /// </summary>
        public long FileSize { get; set; }

        public string MimeType { get; set; }

        public double? Fps { get; set; }

        #endregion Vidéo Metas

        public override bool Equals(object o)
        {
            MainVideoMetasSdo other = o as MainVideoMetasSdo;
            if (other == null)
            {
                return false;
            }
            // The nullable Duration and Fps count as equal when both are null; null or any other
            // type for o gives false.
            return (this.Duration == other.Duration &&
                this.Width == other.Width &&
                this.Height == other.Height &&
                this.FileSize == other.FileSize &&
                this.MimeType == other.MimeType &&
                this.Fps == other.Fps);
        }

        public object Clone()
        {
            return new MainVideoMetasSdo
            {
                Duration = this.Duration,
                Width = this.Width,
                Height = this.Height,
                FileSize = this.FileSize,
                MimeType = this.MimeType,
                Fps = this.Fps
            };
        }

        /// <summary>
        /// Integer division truncates at each step: 2,097,151 bytes gives 2047 Ko, then 1 Mo.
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
        /// Size is compared in whole Mo, so 650 Mo plus a fraction still passes; from 682,622,976
        /// bytes, which is 651 Mo, it returns false.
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
        /// Refreshes every field except Duration from the best-quality binary's sharing infos, so
        /// Equals against a copy taken before the call can now return false.
        /// </summary>
        public void UpdateFromBestQualityBinary(MediaVideoNativeSharingInfosSdo infos)
        {
            this.FileSize = infos.FileSize;

            this.Width = infos.Width;

            this.Height = infos.Height;

            this.MimeType = infos.MimeType;

            this.Fps = infos.Fps;
        }
    }
}
