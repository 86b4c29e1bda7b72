using System;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Post.PostSoc.Media
{
    public class MediaVideoNativeSharingInfosSdo
    {
        public MediaVideoNativeSharingInfosSdo() { }

        /// <summary>
        /// Indique la provenance de la vidéo (un service externe type YT, Vimeo etc.)
        /// </summary>
        public EmbedMediaProviderSdo Provider { get; set; }

        /// <summary>
        /// URL complète de la source du média
        /// </summary>
        public Uri SourceUri { get; set; }

        /// <summary>
        /// Nombre pixel de largeur de la vidéo
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Nombre pixel de hauteur de la vidéo
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Taille en octet de la vidéo
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// Type mime (format) de la vidéo, par exemple, <b>video/mp4</b>
        /// </summary>
        public string MimeType { get; set; }

        /// <summary>
        /// 24, 30 ... fps
        /// </summary>
        public double Fps { get; set; }


        #region Méthodes pour récuperer des informations sur les types

        /// <summary>
        /// Zero or negative dimensions mean the resolution is unknown.
        /// </summary>
        public bool ResolutionIsSet()
        {
            return Width > 0 && Height > 0;
        }

        public bool FileSizeIsSet()
        {
            return FileSize > 0;
        }

        /// <summary>
        /// Uses integer division, so the result truncates. For example, 5,000,000 bytes give 4882
        /// Ko, then 4 Mo, then 0 Go.
        /// </summary>
        public long GetFileSizeKo()
        {
            return FileSize / 1024;
        }

        public long GetFileSizeMo()
        {
            return GetFileSizeKo() / 1024;
        }

        public long GetFileSizeGo()
        {
            return GetFileSizeMo() / 1024;
        }

        /// <summary>
        /// Returns false when the resolution is unknown. Both dimensions must reach the given
        /// minimum.
        /// </summary>
        public bool IsMinRes(int w, int h) // La vidéo doit avoir une image aux minimum des dimensions données en paramètres
        {
            // Vérif si on connait la résolution
            if (Width <= 0 || Height <= 0)
                return false;

            // attention au ratio si vidéo plus large, faut avoir une hauteur plus grande
            return w <= Width && h <= Height;
        }

        /// <summary>
        /// Returns false when the resolution is unknown. Both dimensions must stay within the given
        /// maximum.
        /// </summary>
        public bool IsMaxRes(int w, int h) // La vidéo doit avoir une image au maximum des dimensions données en paramètres
        {
            // Vérif si on connait la résolution
            if (Width <= 0 || Height <= 0)
                return false;

            // attention au ratio si vidéo plus large, faut pas avoir une hauteur plus grande
            return Width <= w && Height <= h;
        }

        /// <summary>
        /// Returns false before computing the ratio, which would not be finite with a zero height.
        /// </summary>
        public bool IsMinRatio(double ratio) // La vidéo doit avoir un format d'image au minimum du ratio donné en paramètre
        {
            // Vérif si on connait la résolution
            if (Width <= 0 || Height <= 0)
                return false;

            return ratio <= GetRatio();
        }

        public bool IsMaxRatio(double ratio) // La vidéo doit avoir un format d'image au maximum du ratio donné en paramètre
        {
            // Vérif si on connait la résolution
            if (Width <= 0 || Height <= 0)
                return false;

            return GetRatio() <= ratio;
        }

        /// <summary>
        /// Width divided by height, for example 1920/1080 ≈ 1.78. A zero height gives infinity or
        /// NaN, not an exception.
        /// </summary>
        public double GetRatio() // Retourne le ratio de la vidéo
        {
            return (double)Width / Height;
        }

        #endregion
    }
}
