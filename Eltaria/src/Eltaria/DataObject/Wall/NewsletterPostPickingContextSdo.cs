/*
 * Picking context for posts taken from a newsletter; it is the type SelectFor returns for the
 * newsletter origin.
 */
using System;

namespace Eltaria.DataObject.Wall
{
    public class NewsletterPostPickingContextSdo : PostPickingContextSdo
    {
        public Guid NlId { get; set; }
        public Guid NlSectionContentId { get; set; }
        public string CultureName { get; set; }
    }
}
