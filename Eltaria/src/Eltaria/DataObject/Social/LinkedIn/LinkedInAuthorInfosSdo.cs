/*
 * Carries a LinkedIn author's name and image, which Newtonsoft.Json reads and writes under the
 * keys "name" and "image". Clone and Equals both work over exactly these two fields.
 */
using System;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Social.LinkedIn
{
    public class LinkedInAuthorInfosSdo : ICloneable
    {
        public LinkedInAuthorInfosSdo() { }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("image")]
        public string Image { get; set; }

        public object Clone()
        {
            return new LinkedInAuthorInfosSdo
            {
                Name = Name,
                Image = Image
            };
        }

        /// <summary>
        /// Two instances are equal when both strings match ordinally, including when both are null;
        /// a null argument or an object of another type gives false.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o == null) return false;
            var item = o as LinkedInAuthorInfosSdo;
            if (item == null) return false;

            return item.Name == Name &&
                item.Image == Image;
        }
    }
}
