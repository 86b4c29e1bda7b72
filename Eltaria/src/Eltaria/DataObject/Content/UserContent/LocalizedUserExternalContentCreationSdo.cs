/*
 * One language version of a user external content request: title, text, and an optional media id
 * or media URL.
 */
using System;

namespace Eltaria.DataObject.Content.UserContent
{
    public class LocalizedUserExternalContentCreationSdo : LocalizedBaseUserContentCreationSdo
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public Guid? MediaId { get; set; }
        public string MediaUrl { get; set; }
    }
}
