/*
 * Holds the metadata of one image from an external provider: its identifiers, the full-size URL
 * with its byte size, format and dimensions, the page that hosts it, and a thumbnail with its own
 * dimensions.
 */
using System;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.ExternalImage
{
	public class ExternalImageSdo
	{
        public string ExternalId { get; set; }
		public MediaProviderSdo Provider { get; set; }
        public long ContentSize { get; set; }
		public string ContentUrl { get; set; }
		public DateTime DatePublished { get; set; }
		public string EncodingFormat { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public string HostPageUrl { get; set; }
		public string Name { get; set; }
		public string WebSearchUrl { get; set; }
		public string ThumbnailUrl { get; set; }
		public int ThumbnailWidth { get; set; }
		public int ThumbnailHeight { get; set; }
	}
}
