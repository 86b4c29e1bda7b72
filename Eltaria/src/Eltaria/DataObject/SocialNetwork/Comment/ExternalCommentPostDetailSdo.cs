/*
 * Post shown with external comments. TotalImages is set separately from ImagesUrl, so it can
 * exceed the urls held.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.SocialNetwork.Comment
{
    public class ExternalCommentPostDetailSdo
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public List<string> ImagesUrl { get; set; }
        public int TotalImages { get; set; }
        public bool IsDocument { get; set; }
        public bool IsImage { get; set; }
        public bool IsVideo { get; set; }

        public ExternalCommentPostDetailSdo()
        {
        }
    }
}
