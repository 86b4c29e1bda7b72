/*
 * Carries a media item's identifier and title for a document.
 */
using System;

namespace Eltaria.DataObject.Media.Document
{
    public class DocumentMediaSdo
    {
        public Guid MediaId { get; set; }
        public string Title { get; set; }
    }
}
