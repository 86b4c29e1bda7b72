using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Media
{
    /// <summary>
    /// Class GenerateMediaFromUrlRequest.
    /// </summary>
    public class GenerateMediaFromUrlRequest
    {

        /// <summary>
        /// Gets or sets the URI.
        /// </summary>
        /// <value>The URI.</value>
        public string Uri { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the style.
        /// </summary>
        /// <value>The style.</value>
        public MediaStyleSdo Style { get; set; }

        /// <summary>
        /// Gets or sets the source URL.
        /// </summary>
        /// <value>The source URL.</value>
        public string SourceUrl { get; set; }

        /// <summary>
        /// Gets or sets the provider.
        /// </summary>
        /// <value>The provider.</value>
        public MediaProviderSdo Provider { get; set; }
    }
}
