/*
 * Carries an image URL with its pixel size and the identifiers of the media behind it.
 * Constructors that take no dimensions set Width and Height to 0. The URL-only constructor leaves
 * ShortId null and MediaId as Guid.Empty.
 */
namespace Eltaria.DataObject.Media.MediaAccess
{
    using System;

    public class ImageAccessSdo
    {
        public ImageAccessSdo()
        {
        }

        public ImageAccessSdo(string url)
        {
            Url = url;
            Width = 0;
            Height = 0;
        }

        public ImageAccessSdo(string url, string shortId, Guid mediaId)
        {
            Url = url;
            Width = 0;
            Height = 0;
            ShortId = shortId;
            MediaId = mediaId;
        }

        public ImageAccessSdo(string url, int w, int h, string shortId, Guid mediaId)
        {
            Url = url;
            Width = w;
            Height = h;
            ShortId = shortId;
            MediaId = mediaId;
        }

        #region Properties

        public int Height { get; set; }

        public Guid MediaId { get; set; }

        public string ShortId { get; set; }

        public string Url { get; set; }

        public int Width { get; set; }

        #endregion Properties
    }
}
