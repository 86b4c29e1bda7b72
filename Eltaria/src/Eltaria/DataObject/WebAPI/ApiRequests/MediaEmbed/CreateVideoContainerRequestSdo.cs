/*
 * Gives the embed provider and the name for a new video container, without validation attributes.
 */
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaEmbed
{
    public class CreateVideoContainerRequestSdo
    {
        public EmbedMediaProviderSdo Provider { get; set; }
        public string Name { get; set; }
    }
}
