/*
 * Builds access URLs for a media from a template: the media's Short is filled in once at
 * construction and the size on each call. For images it returns an ImageAccessSdo, with pixel
 * dimensions worked out by MediaSdo when the stored attributes allow it.
 */
namespace Eltaria.DataObject.Media.MediaAccess
{
    using System;
    using System.Collections.Generic;

    public class MediaAccessSdo
    {
        public MediaSdo RelatedMedia;

        public MediaAccessSdo()
        {
        }

        public MediaAccessSdo(MediaSdo media, string baseAccessUrl)
        {
            this.RelatedMedia = media;
            // media and baseAccessUrl must be non-null; every "{{short}}" occurrence is replaced.
            this.BaseAccessUrl = baseAccessUrl.Replace("{{short}}", this.RelatedMedia.Short);
        }

        public string BaseAccessUrl { get; set; }

        public override bool Equals(object obj)
        {
            MediaAccessSdo other = obj as MediaAccessSdo;
            if (other == null)
            {
                return false;
            }

            // Two accesses are equal when their media share the same Short, whatever their base
            // URL.
            return other.RelatedMedia.Short == this.RelatedMedia.Short;
        }

        public virtual string GetAccessUrl(MediaSize mediaSize)
        {
            // Each "{{size}}" placeholder is replaced with the string form of mediaSize; being
            // virtual, a subclass may override how the URL is built.
            return this.BaseAccessUrl.Replace("{{size}}", mediaSize.ToString());
        }

        public string GetDominantColor()
        {
            return this.RelatedMedia?.Attributes?.DominantColor ?? string.Empty;
        }

        public ImageDimensionsSdo GetDimensions()
        {
            return this.RelatedMedia?.GetDimensions();
        }

        public bool RelatedMediaIsImage()
        {
            return this.RelatedMedia != null && this.RelatedMedia.IsImage;
        }

        public ImageAccessSdo GetImageDetail(MediaSize mediaSize)
        {
            if (this.RelatedMedia == null || !RelatedMedia.IsImage)
            {
                return null;
            }

            string url = this.GetAccessUrl(mediaSize);

            // Without a stored width or height, or for external media, the result carries only
            // URL, Short and Id, with no dimensions.
            if (this.RelatedMedia.Attributes.Height == 0 || this.RelatedMedia.Attributes.Width == 0 || !this.RelatedMedia.IsInternalMedia)
            {
                return new ImageAccessSdo(url, this.RelatedMedia.Short, this.RelatedMedia.Id);
            }

            Tuple<int, int> dimension = this.GetPictureDimension(mediaSize);
            return new ImageAccessSdo(url, dimension.Item1, dimension.Item2, this.RelatedMedia.Short, this.RelatedMedia.Id);
        }

        private Tuple<int, int> GetPictureDimension(MediaSize mediaSize)
        {
            return this.RelatedMedia.GetPictureDimension(mediaSize);
        }

        public override int GetHashCode()
        {
            int hashCode = -945235937;
            hashCode = hashCode * -1521134295 + EqualityComparer<MediaSdo>.Default.GetHashCode(this.RelatedMedia);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.BaseAccessUrl);
            return hashCode;
        }
    }
}
