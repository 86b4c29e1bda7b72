/*
 * Describes a provider account: its id, display name, image and a settings dictionary, all left
 * null until set.
 */
namespace Eltaria.DataObject.Media.Embed
{
    using System.Collections.Generic;

    public class MediaEmbedProviderAccountSdo
    {
        public MediaEmbedProviderAccountSdo()
        {
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public string Image { get; set; }

        public Dictionary<string, string> Settings { get; set; }
    }
}
