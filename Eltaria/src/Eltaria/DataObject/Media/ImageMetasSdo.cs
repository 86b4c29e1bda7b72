/*
 * Holds measured metadata for one image (size, MIME type, dominant color, frame count), or,
 * through the string constructor, an IsEmptyReason. Clone and Equals both work on the five
 * metadata properties only.
 */
using System;

namespace Eltaria.DataObject.Media
{
    public class ImageMetasSdo : ICloneable
    {
        public ImageMetasSdo()
        {
        }

        public ImageMetasSdo(string isEmptyReason)
        {
            IsEmptyReason = isEmptyReason;
        }

        public string IsEmptyReason { get; set; }
        public string DominantColor { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string MimeType { get; set; }
        public int? FramesCount { get; set; }

        public object Clone()
        {
            // IsEmptyReason is not copied, so the clone of an instance built with a reason has it
            // null.
            return new ImageMetasSdo()
            {
                DominantColor=DominantColor,
                Width=Width,
                Height=Height,
                MimeType=MimeType,
                FramesCount=FramesCount
            };
        }

        /// <summary>
        /// Two instances with the same size, type, color and frame count are equal even if their
        /// IsEmptyReason values differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ImageMetasSdo other)) {
                return false;
            }
            // Warning: is not image equality (no hashing)
            return other.DominantColor == DominantColor
            && other.Width == Width
            && other.Height == Height
            && other.MimeType == MimeType
            && other.FramesCount == FramesCount;
        }
    }
}
