/*
 * Click action made of a type plus metadata keyed by ClickActionMetadataKeys and serialized
 * through SafeDictionaryKeyConverter.
 */
using Eltaria.DataObject.JsonConverters;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.NewsFeed
{
    public class ClickActionSdo
    {
        public ClickActionTypeSdo Type { get; set; }

        /// <summary>
        /// Starts as an empty dictionary, so reads need no null check unless null is assigned.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(SafeDictionaryKeyConverter<ClickActionMetadataKeys, object>))]
        public IDictionary<ClickActionMetadataKeys, object> Metadatas { get; set; } = new Dictionary<ClickActionMetadataKeys, object>();
    }
}
