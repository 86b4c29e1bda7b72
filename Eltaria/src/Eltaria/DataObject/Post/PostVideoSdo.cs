/*
 * Describes a video attached to a post: its id, title, URL and optional embed player provider.
 */
using Eltaria.DataObject.MediaPlayers;
using System;

namespace Eltaria.DataObject.Post
{
    public class PostVideoSdo
    {
        public Guid Id { get; set; }

        public string Title { get; set; }

        public string Url { get; set; }

        public EmbedMediaPlayerProviderSdo? Provider { get; set; }
    }
}
