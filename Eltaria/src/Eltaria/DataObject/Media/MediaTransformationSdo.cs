/*
 * Carries crop and rotation settings for an image transformation, together with the target media
 * and the previous media ids. Container and final image sizes default to 100 by 100, and crop
 * coordinates default to the string "0". TransformationMode defaults to ImageCrop, so IsCropNeeded
 * returns true unless the mode is changed.
 */
namespace Eltaria.DataObject.Media
{
    using System;

    public class MediaTransformationSdo
    {
        #region Properties

        public int ContainerHeight { get; set; } = 100;

        public int ContainerWidth { get; set; } = 100;

        public int ImageRotationAngle { get; set; }

        public int ImgFinalHeight { get; set; } = 100;

        public int ImgFinalWidth { get; set; } = 100;

        public bool IsCropUpdated { get; set; }

        public bool IsDelete { get; set; }

        public bool IsRotationUpdated { get; set; }

        public bool IsUpdate { get; set; }

        public Guid MediaId { get; set; } = System.Guid.Empty;

        public string MediaShort { get; set; }

        public Guid OldMediaId { get; set; } = System.Guid.Empty;

        public int ResizedImageHeight { get; set; }

        public int ResizedImageWidth { get; set; }

        public MediaTransformationTypeSdo TransformationMode { get; set; } = MediaTransformationTypeSdo.ImageCrop;

        public int Width { get; set; }

        public int Height { get; set; }

        public string XImgCropCoord { get; set; } = "0";

        public string YImgCropCoord { get; set; } = "0";

        #endregion Properties

        #region Methods

        public bool IsCropNeeded()
        {
            return TransformationMode == MediaTransformationTypeSdo.ImageCrop;
        }

        public bool IsRotationNeeded()
        {
            // Both conditions must hold. For example, IsRotationUpdated set to true with an angle
            // of -90 returns false, while an angle of 0 with the flag set returns true.
            return IsRotationUpdated && ImageRotationAngle >= 0;
        }

        #endregion Methods
    }
}
