/*
 * Pairs a provider with its media containers, either set directly or built from a connector
 * config.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Media.Embed
{
    public class MediaLibVideoProviderSdo
    {
        public MediaLibVideoProviderSdo()
        {
        }

        public MediaLibVideoProviderSdo(MediaEmbedProviderConnectorConfigSdo cfg)
        {
            // A null config leaves Provider at its default and Containers null, which differs from
            // the empty list used below.
            if (cfg == null)
            {
                return;
            }

            Provider = cfg.Provider;
            // Each container is cloned into a new list, so edits here don't reach cfg; a null
            // source sequence becomes an empty list.
            Containers = cfg.Containers?.Select(c => c.Clone()).ToList() ?? new List<MediaEmbedProviderMediaContainerSdo>();
        }

        public EmbedMediaProviderSdo Provider { get; set; }
        public IEnumerable<MediaEmbedProviderMediaContainerSdo> Containers { get; set; }


    }
}
