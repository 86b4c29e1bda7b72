/*
 * Describes a stored media: id, Short, MIME type, internal flag and optional attributes, with
 * value equality, deep copying and the pixel size to expect for a requested media size.
 * GetPictureDimension applies crop, rotation and the size's ratio rules in that order; the
 * null-tolerant helpers fall back to an empty color and zero dimensions.
 */
namespace Eltaria.DataObject.Media.MediaAccess
{
    using System;
    using System.Collections.Generic;

    public class MediaSdo
    {
        public MediaSdo()
        {
        }

        public Guid Id { get; set; }

        public string Short { get; set; }

        public string MimeType { get; set; }

        public bool IsInternalMedia { get; set; }

        public MediaAttributesSdo Attributes { get; set; }

        public bool IsImage
        {
            get
            {
                // Case-sensitive prefix test: "image/png" is an image, while "Image/png" and a
                // null type are not.
                return this.MimeType?.StartsWith("image/") ?? false;
            }
        }

        public override bool Equals(object o)
        {
            MediaSdo other = o as MediaSdo;
            if (other == null)
            {
                return false;
            }
            // Id is not compared; attributes are equal when both are null, unequal when only one
            // is, and otherwise compared field by field.
            return (this.Short == other.Short && this.MimeType == other.MimeType &&
                this.IsInternalMedia == other.IsInternalMedia &&
                (this.Attributes != null || other.Attributes != null ? ((((this.Attributes == null) || (other.Attributes == null)) ? (false) : ((Equals(this.Attributes, other.Attributes))))) : true));
        }

        /// <summary>
        /// Attributes are copied through their own Clone rather than shared; a null stays null.
        /// </summary>
        public object Clone()
        {
            return new MediaSdo
            {
                Id = this.Id,
                Short = this.Short,
                MimeType = this.MimeType,
                IsInternalMedia = this.IsInternalMedia,
                Attributes = (MediaAttributesSdo)this.Attributes?.Clone()
            };
        }

        /// <summary>
        /// Requires Attributes to be set; the target pixel size comes from the media size applied
        /// to the source width.
        /// </summary>
        public Tuple<int, int> GetPictureDimension(MediaSize mediaSize)
        {
            int imgWidth = this.Attributes.Width;
            int imgHeight = this.Attributes.Height;

            //Calcul la taille en pixel correspondante au type de media demandé
            int sizeInPixel = mediaSize.GetSizeInPixel(imgWidth);

            //Calcul la taille de l'image selon le type de transformation
            int width = imgWidth;
            int height = imgHeight;
            // Crop sizes use a square of the shorter side: 1200x800 becomes 800x800.
            if (mediaSize.IsAutoCrop() || mediaSize.IsCenterCrop())
            {
                int dim = imgWidth > imgHeight ? imgHeight : imgWidth;
                height = dim;
                width = dim;
            }

            // Checked after the square crop, so an explicit crop's final size wins over it.
            if (this.Attributes.TransformationMode == MediaTransformationTypeSdo.ImageCrop)
            {
                width = this.Attributes.ImgFinalWidth;
                height = this.Attributes.ImgFinalHeight;
            }

            // Sides swap only for positive angles that are not multiples of 180: 90 and 270 swap,
            // 180 does not, and negative angles never do.
            if (this.Attributes.ImageRotationAngle > 0
                && this.Attributes.ImageRotationAngle % 180 != 0) //ce switch n'est pas nécessaire à 180° évidement
            {
                int tmp = width;
                width = height;
                height = tmp;
            }

            double originalRatio = (double)width / height;

            // First shrinks to the pixel size, keeping the ratio: 1600x900 at 800 px becomes
            // 800x450.
            if (mediaSize.IsRatioConstrained())
            {
                //Réduit les dimensions movenne et grande si l'image ne serait pas agrandie
                if (sizeInPixel < width)
                {
                    width = sizeInPixel;
                    height = (int)Math.Round(width / originalRatio);
                }

                //la hauteur et la largeur sont déjà selon le bon ratio
                if (mediaSize.IsAcceptableRatio(originalRatio))
                {
                    return new Tuple<int, int>(width, height);
                }

                double effectiveRatio = mediaSize.GetRatio();
                if (originalRatio >= 1)
                {
                    // Less wide than the target ratio: width kept, height cut, so 800x600 with a
                    // 16:9 target gives 800x450.
                    if (originalRatio < effectiveRatio)
                    {
                        return new Tuple<int, int>(width, (int)Math.Round(width / effectiveRatio));
                    }
                    else
                    {
                        if (width > sizeInPixel)
                        {
                            return new Tuple<int, int>((int)Math.Round(height * effectiveRatio), height);
                        }
                        return new Tuple<int, int>(width, (int)Math.Round(width / effectiveRatio));
                    }
                }

                //Ratio < 1:
                int h = (int)Math.Round(sizeInPixel / effectiveRatio);
                // For portrait images h is the pixel size divided by the target ratio; above the
                // image height it is clamped and the width recomputed, so 600x900 at 1200 px with
                // a 1:1 target gives 1200, clamped to 900, hence 900x900.
                if (h > height)
                {
                    //Evite d'écraser l'image
                    h = height;
                    sizeInPixel = (int)Math.Round(h * effectiveRatio);
                }
                return new Tuple<int, int>(sizeInPixel, h);
            }
            // Unconstrained sizes cap the width at the pixel size and truncate the scaled height
            // rather than rounding it: 1000x335 at 500 px gives 500x167.
            int w = sizeInPixel >= width ? width : sizeInPixel;
            int scaledHeight = (int)((float)w / width * height);
            return new Tuple<int, int>(w, scaledHeight);
        }

        public string GetDominantColor()
        {
            return this.Attributes?.DominantColor ?? string.Empty;
        }

        public ImageDimensionsSdo GetDimensions()
        {
            // Missing attributes give 0x0 rather than null.
            return new ImageDimensionsSdo(this.Attributes?.Width ?? 0, this.Attributes?.Height ?? 0);
        }

        public override int GetHashCode()
        {
            int hashCode = 1244755380;
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<Guid>.Default.GetHashCode(Id);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<MediaAttributesSdo>.Default.GetHashCode(Attributes);
            return hashCode;
        }
    }
}
