/*
 * Description of a document attached to a post: file name, size, a user id and a data URL, keyed
 * by PotId.
 */
using System;

namespace Eltaria.DataObject.Post.Document
{
    public class PostDocumentDescriptionSdo
    {
        public Guid PotId { get; set; }
        public string Filename { get; set; }
        public int Filesize { get; set; }
        public Guid UserId { get; set; }
        public string DataUrl { get; set; }
    }
}
