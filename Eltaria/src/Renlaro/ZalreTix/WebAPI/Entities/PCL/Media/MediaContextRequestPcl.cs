/*
 * Describes the context of a media session and works out its effective visibility and metadata
 * from the stored style, the visibility value and a JSON string.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Media;
using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class MediaContextRequestPcl
    {
        public Guid EntityId { get; set; }

        /// <summary>
        /// Media Style defining the behaviour of this session
        /// </summary>
        public MediaStyleSdo MediaStyle { get; set; }

        public MediaVisibilitySdo MediaVisibilitySdo { get; set; }

        /// <summary>
        /// When the style's GetFixedVisibility returns a value, that value wins; only when it
        /// returns null is the stored MediaVisibilitySdo used.
        /// </summary>
        public MediaVisibilitySdo GetVisibility()
        {
            var fixedVisibility = MediaStyle.GetFixedVisibility();
            if (fixedVisibility != null)
            {
                return fixedVisibility.Value;
            }

            return MediaVisibilitySdo;
        }

        public EmbedMediaProviderSdo? EmbedMediaProvider { get; set; }

        public string MetasStr { get; set; }

        /// <summary>
        /// A null or empty MetasStr gives a new empty dictionary; otherwise the string is parsed as
        /// a flat JSON object with string values, so {"a":"1"} yields one entry, a mapped to 1.
        /// </summary>
        public Dictionary<string, string> GetMetas()
        {
            if (string.IsNullOrEmpty(MetasStr))
            {
                return new Dictionary<string, string>();
            }

            return JsonConvert.DeserializeObject<Dictionary<string, string>>(MetasStr);
        }
    }
}
