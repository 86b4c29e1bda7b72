/*
 * Holds the layout and transformation attributes of a media: source size, order, transformation
 * mode, container and resized sizes, final crop size, crop coordinates, rotation and dominant
 * color, with field-by-field equality and a copy method.
 */
namespace Eltaria.DataObject.Media.MediaAccess
{
    using System.Linq;

    public class MediaAttributesSdo
    {
        /// <summary>
        /// Crop coordinates start as empty strings, not null, so two fresh instances compare equal
        /// on them.
        /// </summary>
        public string XImgCropCoord { get; set; } = "";

        public string YImgCropCoord { get; set; } = "";

        public MediaAttributesSdo()
        {
        }

        public string DominantColor { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int Order { get; set; }

        public MediaTransformationTypeSdo TransformationMode { get; set; }

        /// <summary>
        /// Writable store behind ContainerHeight; assignments must use this name, since
        /// ContainerHeight only reads it.
        /// </summary>
        public int ContainerHeigth { get; set; }

        /// <summary>
        /// Taille réelle du container auquel appartient le media
        /// </summary>
        public int ContainerHeight
        {
            get
            {
                return this.ContainerHeigth;
            }
        }

        public int ContainerWidth { get; set; }

        /// <summary>
        /// Writable store behind ResizedImageHeight, which only reads it.
        /// </summary>
        public int ResizedImageHeigth { get; set; }

        public int ResizedImageHeight
        {
            get
            {
                return this.ResizedImageHeigth;
            }
        }

        public int ResizedImageWidth { get; set; }

        public int ImgFinalWidth { get; set; }

        public int ImgFinalHeight { get; set; }

        /// <summary>
        /// Angle de rotation de l'image en degré
        /// </summary>
        public int ImageRotationAngle { get; set; }

        #region Overrides

        public override bool Equals(object obj)
        {
            MediaAttributesSdo other = obj as MediaAttributesSdo;
            if (other == null)
            {
                return false;
            }
            // Covers all fourteen values, reading heights through their read-only aliases; null or
            // any other type gives false.
            return this.Width == other.Width
                && this.Height == other.Height
                && this.Order == other.Order
                && this.TransformationMode == other.TransformationMode
                && this.ContainerHeight == other.ContainerHeight
                && this.ContainerWidth == other.ContainerWidth
                && this.XImgCropCoord == other.XImgCropCoord
                && this.YImgCropCoord == other.YImgCropCoord
                && this.ResizedImageHeight == other.ResizedImageHeight
                && this.ResizedImageWidth == other.ResizedImageWidth
                && this.ImgFinalWidth == other.ImgFinalWidth
                && this.ImgFinalHeight == other.ImgFinalHeight
                && this.ImageRotationAngle == other.ImageRotationAngle
                && this.DominantColor == other.DominantColor;
        }

        #endregion Overrides

        /// <summary>
        /// Returns object, so callers cast the result, and the class does not declare ICloneable;
        /// heights are written through their writable names.
        /// </summary>
        public object Clone()
        {
            return new MediaAttributesSdo
            {
                Width = this.Width,
                Height = this.Height,
                DominantColor = this.DominantColor,
                Order = this.Order,
                TransformationMode = this.TransformationMode,
                ContainerHeigth = this.ContainerHeight,
                ContainerWidth = this.ContainerWidth,
                XImgCropCoord = this.XImgCropCoord,
                YImgCropCoord = this.YImgCropCoord,
                ResizedImageHeigth = this.ResizedImageHeight,
                ResizedImageWidth = this.ResizedImageWidth,
                ImgFinalWidth = this.ImgFinalWidth,
                ImgFinalHeight = this.ImgFinalHeight,
                ImageRotationAngle = this.ImageRotationAngle
            };
        }
    }
}
