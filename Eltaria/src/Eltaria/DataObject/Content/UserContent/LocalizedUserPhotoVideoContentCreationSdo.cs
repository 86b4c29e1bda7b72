/*
 * One language version of a photo or video post: title, text and the ids of its media.
 */
using System;

namespace Eltaria.DataObject.Content.UserContent
{
    public class LocalizedUserPhotoVideoContentCreationSdo : LocalizedBaseUserContentCreationSdo
    {
        public string Title { get; set; }
        public string Content { get; set; }

        public Guid[] MediaIds { get; set; }
    }
}
